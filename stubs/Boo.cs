// A placeholder for Boo's runtime, which no package registry here serves: PlayerRotation.cs names the
// namespace in a using directive and uses nothing from it.
namespace Boo.Lang.Runtime
{
}
