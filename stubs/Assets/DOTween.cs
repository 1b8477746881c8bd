// Stands in for the tweening library's namespace: the scripts name it in `using DG.Tweening;` and call nothing in it.
namespace DG.Tweening
{
    // Placeholder so the namespace exists; nothing uses it.
    internal static class Placeholder
    {
    }
}
