namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Told of the app state that an AppStateClient loads or updates.
    /// </summary>
    public interface OnStateLoadedListener
    {
    }
}
