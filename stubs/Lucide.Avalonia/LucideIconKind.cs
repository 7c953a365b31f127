// Stand-in for Lucide's icon kinds: only the icons the program shows.
namespace Lucide.Avalonia;

public enum LucideIconKind
{
    Tag,
    LoaderCircle,
    Search,
    Plus
}
