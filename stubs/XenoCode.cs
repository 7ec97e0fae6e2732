// Stand-in for the XenoCode obfuscator's profiler runtime (not served anywhere): the obfuscated
// code-behinds call MethodDefine1.Null() and Profile.OnEntry/OnExit around their methods. They do nothing.
namespace XenoCode.Profiling
{
    public static class MethodDefine1
    {
        public static void Null() { }
    }
}

namespace XenoCode.User.Profile
{
    public static class Profile
    {
        public static long OnEntry(int methodToken) { return methodToken; }
        public static void OnExit(long profileToken) { }
    }
}
