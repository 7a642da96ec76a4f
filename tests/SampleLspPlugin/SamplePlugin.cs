using PascalABCCompiler.Contracts.CodeCompletion;
using PascalABCNet.LanguageServer.PluginApi;

namespace SampleLspPlugin
{
    /// <summary>
    /// A language-server plug-in for the tests: registers one inline completion provider.
    /// </summary>
    public sealed class SamplePlugin : ILanguageServerPlugin, IInlineCompletionProvider
    {
        public string Name => "Sample";

        public void Initialize(ILanguageServerPluginContext context) => context.RegisterInlineCompletionProvider(this);
    }
}
