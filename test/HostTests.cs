/*
 * Runs the real web host in memory through WebApplicationFactory, points its database and file
 * root at a fresh temporary folder, sets the module's feature from configuration, and then calls
 * the module's HTTP routes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;
using Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario;

/// <summary>
/// The web host serves the module's services, and refuses them while the feature is off.
/// </summary>
public class HostTests
{
    private const string Api = "api/testRoomGalsario/";

    private static HttpClient StartHost(bool enableModule)
    {
        var folder = TestApplication.NewFolder();
        // Unlike TestApplication, this puts the database file and the stored files in one folder;
        // bool.ToString gives "True" or "False" for the feature key.
        return new WebApplicationFactory<Program>().WithWebHostBuilder(host => host
            .UseSetting("ConnectionStrings:Default", "Data Source=" + Path.Combine(folder, "test.db"))
            .UseSetting("TestRoomGalsario:FileRoot", folder)
            .UseSetting("Features:Ics.TestRoomGalsario.EnableModule", enableModule.ToString()))
            .CreateClient();
    }

    [Fact]
    public async Task The_host_serves_the_services_while_the_feature_is_on()
    {
        var client = StartHost(true);
        var created = await (await client.PostAsJsonAsync(Api + "test-room-commission-contract", new CreateTestRoomCommissionContractDto { Name = "一号合同" }))
            .Content.ReadFromJsonAsync<TestRoomCommissionContractDto>();
        Assert.Contains(created!.Id.ToString(), await client.GetStringAsync(Api + "test-room-commission-contract/all-list"));
        // An unknown contract id answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(Api + "test-room-commission-contract/" + Guid.NewGuid())).StatusCode);

        // The file name travels in the query string, and the raw request body is the content.
        await client.PostAsync(Api + "test-room-galsario-file?name=a.bin", new ByteArrayContent(new byte[] { 1, 2, 3 }));
        Assert.Equal(new byte[] { 1, 2, 3 }, await client.GetByteArrayAsync(Api + "test-room-galsario-file?name=a.bin"));
        // A missing file, which the service returns as null, answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(Api + "test-room-galsario-file?name=b.bin")).StatusCode);

        var off = StartHost(false);
        // A second host with the feature off refuses the same list route with 403.
        Assert.Equal(HttpStatusCode.Forbidden, (await off.GetAsync(Api + "test-room-commission-contract/all-list")).StatusCode);
    }
}
