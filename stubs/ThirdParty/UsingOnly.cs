// Stand-in for FullInspector: src names it only in using lines, so it only has to exist.
namespace FullInspector { class Placeholder { } }
