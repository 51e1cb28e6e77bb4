namespace GooglePlayGames.OurUtils
{
    public static class Misc
    {
        /// <summary>
        /// Returns the value, or throws ArgumentNullException when it is null.
        /// </summary>
        public static T CheckNotNull<T>(T value)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException();
            }

            return value;
        }
    }
}
