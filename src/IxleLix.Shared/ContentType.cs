/*
 * Kinds of content. Radio and Show are aliases that share values 0 and 2.
 */
namespace IxleLix.Shared;

public enum ContentType
{
    RadioStation,
    Episode,
    Podcast,
    Radio = RadioStation,
    Show = Podcast
}
