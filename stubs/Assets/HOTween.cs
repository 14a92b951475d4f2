// A stand-in for the asset store's tween library, which can't be had here: time_script names its namespace and calls
// nothing of it. C# knows a namespace only by a type in it, so it holds one empty class.
namespace Holoville.HOTween
{
    static class Placeholder
    {
    }
}
