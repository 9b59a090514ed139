namespace IxleLix.Tests;

/// <summary>
/// Answers a browser function invoked through bUnit's JS interop with a result computed at call time
/// </summary>
public sealed class BrowserFunction<TResult>(string identifier, Func<IReadOnlyList<object?>, TResult> function, bool isVoid = false)
    : JSRuntimeInvocationHandlerBase<TResult>(invocation => invocation.Identifier == identifier, false)
{
    public override bool IsVoidResultHandler => isVoid;

    protected override Task<TResult> HandleAsync(JSRuntimeInvocation invocation) => Task.FromResult(function(invocation.Arguments));
}
