namespace Brimeto.Ems.Definition
{
    public static class Defaults
    {
        /// <summary>
        /// 0 is the id of an object that is not stored yet; stored rows get ids from 1 up.
        /// </summary>
        public static bool IsDefaultId(int id)
        {
            return id == 0;
        }
    }
}
