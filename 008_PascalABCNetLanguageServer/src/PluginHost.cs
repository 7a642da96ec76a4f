using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using PascalABCCompiler.Contracts.CodeCompletion;
using PascalABCNet.LanguageServer.PluginApi;

namespace PascalABCNet.LanguageServer
{
    /// <summary>
    /// Discovers and loads compiler/IDE language-server plugins shipped as *LspPlugin.dll next
    /// to the language server. Each plugin lands in its own AssemblyLoadContext so that any third
    /// party dependencies it bundles cannot clash with the host or other plugins.
    /// </summary>
    internal sealed class PluginHost : ILanguageServerPluginContext
    {
	private readonly List<IInlineCompletionProvider> _inlineCompletionProviders = new();

	public IReadOnlyList<IInlineCompletionProvider> InlineCompletionProviders => _inlineCompletionProviders;

	public bool HasInlineCompletionProvider => _inlineCompletionProviders.Count > 0;

	void ILanguageServerPluginContext.RegisterInlineCompletionProvider(IInlineCompletionProvider provider)
	{
	    _inlineCompletionProviders.Add(provider);
	}

	public static PluginHost Load(IEnumerable<string> pluginDirectories, TextWriter log)
	{
	    var host = new PluginHost();
	    foreach (var directory in pluginDirectories)
	    {
		if (!Directory.Exists(directory)) continue;
		foreach (var dll in Directory.EnumerateFiles(directory, "*LspPlugin.dll"))
		{
		    try
		    {
			var context = new PluginLoadContext(dll);
			var assembly = context.LoadFromAssemblyPath(Path.GetFullPath(dll));
			foreach (var type in assembly.GetTypes())
			{
			    if (type.IsAbstract || !typeof(ILanguageServerPlugin).IsAssignableFrom(type)) continue;
			    var plugin = (ILanguageServerPlugin)Activator.CreateInstance(type)!;
			    plugin.Initialize(host);
			    log.WriteLine($"Loaded LSP plugin '{plugin.Name}' from {dll}");
			}
		    }
		    catch (Exception ex)
		    {
			log.WriteLine($"Failed to load LSP plugin {dll}: {ex.Message}");
		    }
		}
	    }
	    return host;
	}

	private sealed class PluginLoadContext : AssemblyLoadContext
	{
	    private readonly AssemblyDependencyResolver _resolver;

	    public PluginLoadContext(string pluginPath) : base(Path.GetFileNameWithoutExtension(pluginPath), isCollectible: false)
	    {
		_resolver = new AssemblyDependencyResolver(pluginPath);
	    }

	    protected override Assembly? Load(AssemblyName assemblyName)
	    {
		// Share contract/host assemblies with the default context so that types match.
		try
		{
		    var shared = AssemblyLoadContext.Default.LoadFromAssemblyName(assemblyName);
		    if (shared != null) return shared;
		}
		catch (Exception)
		{
		    // fall through to local resolution
		}

		var path = _resolver.ResolveAssemblyToPath(assemblyName);
		return path != null ? LoadFromAssemblyPath(path) : null;
	    }
	}
    }
}
