/*
 * Async contract returning supporter names, both as a footer string and as a list.
 */
namespace IxleLix.App.Components.Services;

public interface ISupporterDataService
{
    Task<string> GetFooterSupporterNames();
    Task<List<string>> GetSupporterNames();
}
