// Part of a plain stand-in for the engine API that the scripts call, written for this project;
// this is not the engine itself. The scripts name these namespaces in their usings but call
// nothing in them; an internal marker type is what makes each namespace exist for them.

namespace UnityEngine.Events {
    internal static class Marker {
    }
}

namespace UnityEngine.SceneManagement {
    internal static class Marker {
    }
}
