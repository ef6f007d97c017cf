// Stand-in for the scripts' language runtime (not the real one, which no registry serves): the
// helpers that the converted scripts call, joining and converting values as that language did.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
        public static string op_Addition(object lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static float UnboxSingle(object value) => System.Convert.ToSingle(value);
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value);
        public static int parseInt(int value) => value;
        public static int parseInt(float value) => (int)value;
    }

    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
    }
}
