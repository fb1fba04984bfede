// Stands in for Volo.Abp.VirtualFileSystem: the files embedded in a module's assembly are served as static files at
// their paths (the theme module adds FileSets to the static files).
using System.Collections.Generic;
using Microsoft.Extensions.FileProviders;

namespace Volo.Abp.VirtualFileSystem;

public class AbpVirtualFileSystemOptions
{
    public VirtualFileSetList FileSets { get; } = new();
}

public class VirtualFileSetList : List<IFileProvider>
{
    /// <summary>
    /// The resource names are T's namespace (the project's root namespace) and the path with dots.
    /// </summary>
    public void AddEmbedded<T>() => Add(new EmbeddedFileProvider(typeof(T).Assembly, typeof(T).Namespace));
}
