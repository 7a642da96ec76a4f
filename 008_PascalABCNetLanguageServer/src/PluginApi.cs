using PascalABCCompiler.Contracts.CodeCompletion;

namespace PascalABCNet.LanguageServer.PluginApi
{
    /// <summary>
    /// A language-server plug-in (a type in a *LspPlugin.dll beside the server).
    /// </summary>
    public interface ILanguageServerPlugin
    {
        string Name { get; }
        void Initialize(ILanguageServerPluginContext context);
    }

    /// <summary>
    /// What the server offers a plug-in when it starts.
    /// </summary>
    public interface ILanguageServerPluginContext
    {
        void RegisterInlineCompletionProvider(IInlineCompletionProvider provider);
    }
}

namespace PascalABCCompiler.Contracts.CodeCompletion
{
    /// <summary>
    /// A source of inline completions that a plug-in registers with the server.
    /// </summary>
    public interface IInlineCompletionProvider
    {
    }
}
