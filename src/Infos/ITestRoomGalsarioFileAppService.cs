/*
 * Declares how file contents are saved under a name and read back by that name.
 */
using System.Threading.Tasks;

namespace Zalvotia.Ics.TestRoomGalsario.Infos;
public interface ITestRoomGalsarioFileAppService
{
    Task SaveAsync(string name, byte[] bytes);

    /// <summary>
    /// 返回bytes,文件不存在返回null
    /// </summary>
    Task<byte[]?> GetBytesAsync(string name);
}
