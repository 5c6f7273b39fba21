namespace Brimeto.Ems.Cross.Handler
{
    /// <summary>
    /// Event handlers raised through Publish, which shields each subscriber from the others' failures.
    /// </summary>
    public delegate void ProtectedEventHandler<in T>(T arg);

    public delegate void ProtectedEventHandler<in T1, in T2>(T1 arg1, T2 arg2);
}
