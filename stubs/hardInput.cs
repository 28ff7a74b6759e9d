// A small working replacement for the hardInput asset: the bindings are looked up by name. The host
// tells it once a frame which bindings are held; a binding is down in the first frame it is held.
using System.Collections.Generic;

public static class hardInput
{
    private static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

    public static void SetHeld(params string[] bindings)
    {
        before = held;
        held = new HashSet<string>(bindings);
    }

    public static bool GetKey(string binding) => held.Contains(binding);

    public static bool GetKeyDown(string binding) => held.Contains(binding) && !before.Contains(binding);
}
