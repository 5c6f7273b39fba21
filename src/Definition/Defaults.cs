namespace Brimeto.Ems.Definition
{
    public static class Defaults
    {
        /// <summary>
        /// The id of an object that is not stored yet; stored rows get ids from 1 up.
        /// </summary>
        public const int DefaultId = 0;

        public static bool IsDefaultId(int id)
        {
            return id == DefaultId;
        }
    }
}
