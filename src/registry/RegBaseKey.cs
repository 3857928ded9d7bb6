/*
 * Names the registry root hives a key can be opened under.
 */
namespace registry
{
    public enum RegBaseKey
    {
        ClassesRoot,
        CurrentConfig,
        CurrentUser,
        DynData,
        LocalMachine,
        PerformanceData,
        Users
    }
}
