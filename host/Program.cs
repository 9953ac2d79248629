/*
 * Builds the ASP.NET Core host, lets ABP register and initialize the module's services, and
 * exposes them as minimal-API routes. A middleware wraps the endpoints and turns authorization and
 * not-found errors into status codes. MapCrud gives each app service the five standard routes, and
 * extra routes are chained onto the group it returns. Files are uploaded and downloaded as raw
 * bytes by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.TestRoomGalsario;
using Zalvotia.Ics.TestRoomGalsario.Enums;
using Zalvotia.Ics.TestRoomGalsario.Infos;
using Zalvotia.Ics.TestRoomGalsario.Infos.Dtos;
using Zalvotia.Ics.TestRoomGalsario.Records;
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;

// A short web host: starts the module and serves its app services under api/testRoomGalsario.
var builder = WebApplication.CreateBuilder(args);
var abpApplication = await builder.Services.AddApplicationAsync<TestRoomGalsarioHostModule>();
var app = builder.Build();
// ABP modules are initialized against the built service provider before any request is served.
await abpApplication.InitializeAsync(app.Services);

// Registered before the endpoints so it wraps them. Other exceptions pass through unchanged, and
// these two leave the response body empty.
app.Use(async (context, next) =>
{
    try
    {
        await next(context);
    }
    catch (AbpAuthorizationException)
    {
        context.Response.StatusCode = StatusCodes.Status403Forbidden;
    }
    catch (EntityNotFoundException)
    {
        context.Response.StatusCode = StatusCodes.Status404NotFound;
    }
});

var api = app.MapGroup("api/" + TestRoomGalsarioRemoteServiceConsts.ModuleName);

// The fixed all-list segment cannot clash with the {id:guid} route, because that route only
// matches a GUID.
MapCrud<ITestRoomCommissionContractAppService, TestRoomCommissionContractDto, TestRoomCommissionContractGetListInput, CreateTestRoomCommissionContractDto, UpdateTestRoomCommissionContractDto>(api, "test-room-commission-contract")
    .MapGet("all-list", (ITestRoomCommissionContractAppService service) => service.GetAllListAsync());
MapCrud<ITestRoomCommissionSectionAppService, TestRoomCommissionSectionDto, TestRoomCommissionSectionGetListInput, CreateTestRoomCommissionSectionDto, UpdateTestRoomCommissionSectionDto>(api, "test-room-commission-section")
    .MapGet("all-list", (ITestRoomCommissionSectionAppService service) => service.GetAllListAsync());
// Here the type is a required query-string parameter of all-list.
MapCrud<ITestRoomCommissionTestItemAppService, TestRoomCommissionTestItemDto, TestRoomCommissionTestItemGetListInput, CreateTestRoomCommissionTestItemDto, UpdateTestRoomCommissionTestItemDto>(api, "test-room-commission-test-item")
    .MapGet("all-list", (TestRoomCommissionType type, ITestRoomCommissionTestItemAppService service) => service.GetAllListAsync(type));

// The group is kept so the commission-specific routes below are added under the same path.
var commissions = MapCrud<ITestRoomCommissionAppService, TestRoomCommissionDto, TestRoomCommissionGetListInput, CreateTestRoomCommissionDto, UpdateTestRoomCommissionDto>(api, "test-room-commission");
commissions.MapPut("{id:guid}/report", (Guid id, UpdateReportTestRoomCommissionDto input, ITestRoomCommissionAppService service) => service.UpdateReportAsync(id, input));
commissions.MapPost("{id:guid}/submit-report", (Guid id, ITestRoomCommissionAppService service) => service.SubmitReportAsync(id));
commissions.MapGet("default", (TestRoomCommissionType type, ITestRoomCommissionAppService service) => service.GetDefaultAsync(type));
commissions.MapGet("new-entrust-serial-number", (ITestRoomCommissionAppService service) => service.GetNewEntrustSerialNumberAsync());
commissions.MapGet("new-entrust-number", (string contractNumber, ITestRoomCommissionAppService service) => service.GetNewEntrustNumberAsync(contractNumber));

var files = api.MapGroup("test-room-galsario-file");
// The upload reads the whole raw request body into memory, then stores it under the name given in
// the query string, replacing any file of that name.
files.MapPost("", async (string name, HttpRequest request, ITestRoomGalsarioFileAppService service) =>
{
    using var body = new MemoryStream();
    await request.Body.CopyToAsync(body);
    await service.SaveAsync(name, body.ToArray());
});
// A stored file comes back as a byte response; a missing one gives 404.
files.MapGet("", async (string name, ITestRoomGalsarioFileAppService service) =>
    await service.GetBytesAsync(name) is { } bytes ? Results.Bytes(bytes) : Results.NotFound());

await app.RunAsync();

// GET {id}, GET (the list input bound from the query string), POST, PUT {id} and DELETE {id} of a CRUD app service.
static RouteGroupBuilder MapCrud<TService, TDto, TGetListInput, TCreateInput, TUpdateInput>(RouteGroupBuilder api, string path)
    where TService : ICrudAppService<TDto, Guid, TGetListInput, TCreateInput, TUpdateInput>
    where TGetListInput : new()
{
    var group = api.MapGroup(path);
    group.MapGet("{id:guid}", (Guid id, TService service) => service.GetAsync(id));
    // The list input is bound by loading the query pairs into an in-memory configuration and
    // binding it to a fresh instance. Keys therefore match properties regardless of case, and
    // unknown keys are ignored. For example, ?ContractNumber=HT&EntrustNumber=01 on the commission
    // list sets both filters, and a repeated key reaches the binder as its values joined by
    // commas.
    group.MapGet("", (HttpRequest request, TService service) =>
    {
        var input = new TGetListInput();
        new ConfigurationBuilder().AddInMemoryCollection(request.Query.Select(q => KeyValuePair.Create(q.Key, (string)q.Value))).Build().Bind(input);
        return service.GetListAsync(input);
    });
    group.MapPost("", (TCreateInput input, TService service) => service.CreateAsync(input));
    group.MapPut("{id:guid}", (Guid id, TUpdateInput input, TService service) => service.UpdateAsync(id, input));
    group.MapDelete("{id:guid}", (Guid id, TService service) => service.DeleteAsync(id));
    return group;
}
