/*
 * Saves and reads whole files as byte arrays in one configured folder, keyed by file name.
 */
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.TestRoomGalsario.Infos;

/// <summary>
/// Stores each file under its name in the folder that configuration key TestRoomGalsario:FileRoot names.
/// </summary>
public class TestRoomGalsarioFileAppService : ITestRoomGalsarioFileAppService, ITransientDependency
{
    private readonly string _fileRoot;

    public TestRoomGalsarioFileAppService(IConfiguration configuration)
    {
        _fileRoot = configuration["TestRoomGalsario:FileRoot"];
    }

    public async Task SaveAsync(string name, byte[] bytes)
    {
        // Creates the folder on the first save; an existing folder is left as is.
        Directory.CreateDirectory(_fileRoot);
        // A file with the same name is overwritten.
        await File.WriteAllBytesAsync(Path.Combine(_fileRoot, name), bytes);
    }

    public async Task<byte[]> GetBytesAsync(string name)
    {
        var path = Path.Combine(_fileRoot, name);
        // A missing file yields null rather than an exception, and the host turns that into 404.
        return File.Exists(path) ? await File.ReadAllBytesAsync(path) : null;
    }
}
