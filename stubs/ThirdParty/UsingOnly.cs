// Stand-in for FullInspector and UnityEngine.Events: src names them only in using lines, so each only has to exist.
namespace FullInspector { class Placeholder { } }
namespace UnityEngine.Events { class Placeholder { } }
