/*
 * Media kinds. Podcast aliases Episode at value 1.
 */
namespace IxleLix.Shared;

public enum MediaType
{
    Radio,
    Episode,
    Audio,
    Video,
    Podcast = Episode
}
