/*
 * One full news post. The Kind of PostDateTime follows its JSON text.
 */
namespace IxleLix.Shared.DataTransferObjects.News;

public class NewsItemDto
{
    public string Headline { get; set; } = string.Empty;
    public string Summary { get; set; } = string.Empty;
    public string ImageUrl { get; set; } = string.Empty;
    public string PostText { get; set; } = string.Empty;
    public DateTime PostDateTime { get; set; }
}
