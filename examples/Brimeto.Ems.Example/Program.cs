namespace Brimeto.Ems.Example
{
    public static class Program
    {
        public static void Main()
        {
        }
    }
}
