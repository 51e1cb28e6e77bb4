namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Loads and updates the app state saved in a slot.
    /// </summary>
    public interface AppStateClient
    {
        void LoadState(int slot, OnStateLoadedListener listener);

        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
