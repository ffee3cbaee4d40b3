// Stand-in for the two functions of Unity's script runtimes (UnityScript and Boo) that the scripts call.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, string right) => left + right;
    }
}
