/*
 * A news teaser with its link, image, headline and summary.
 */
namespace IxleLix.Shared.DataTransferObjects.News;

public class FeaturedNewsItemDto
{
    public string PostLink { get; set; } = string.Empty;
    public string ImageUrl { get; set; } = string.Empty;
    public string Headline { get; set; } = string.Empty;
    public string Summary { get; set; } = string.Empty;
}
