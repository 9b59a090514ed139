/*
 * Explicit pill kinds. Short, Isolated and Chapter alias values 0, 1 and 2.
 */
namespace IxleLix.Shared;

public enum ExplicitPillType
{
    Podcast,
    Episode,
    Track,
    Short = Podcast,
    Isolated = Episode,
    Chapter = Track
}
