// Part of a plain stand-in for the engine API that the scripts call, written for this project;
// this is not the engine itself. The UI text that a pet holds a field of.

namespace UnityEngine.UI {
    public class Text : Behaviour {
    }
}
