// A plain stand-in for the two runtime helpers of the UnityScript language that the claymore's
// compiled code calls: the Boo runtime's equality operator and UnityScript's parseInt.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Equality as UnityScript's == has it: two nulls are equal, a null and a value are not.
        public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(int value) => value;
    }
}
