using System;
using System.IO;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

using FubarDev.FtpServer;
using FubarDev.FtpServer.AccountManagement;
using FubarDev.FtpServer.Commands;
using FubarDev.FtpServer.Features;
using FubarDev.FtpServer.FileSystem;
using FubarDev.FtpServer.FileSystem.DotNet;
using Microsoft.Extensions.DependencyInjection;

using NORREVO;

namespace MatFtps
{
    /// <summary>
    /// The FTP engine: the FubarDev FTP server with matftps's accounts, each account's folder as its
    /// root, and a record of the files fetched.
    /// </summary>
    public static class matftpd
    {
        private static readonly object sync = new object();
        private static ServiceProvider services;
        private static IFtpServerHost host;
        private static string address;

        /// <summary>
        /// Starts listening on ip (the configured address when empty) at the configured command
        /// port, with an empty record of fetched files. A running server is stopped first.
        /// </summary>
        public static bool start(string ip)
        {
            lock (sync)
            {
                stop();
                if (String.IsNullOrEmpty(ip))
                {
                    ip = FtpConfMng.FtpConfigData.FTPIPAddress;
                }
                int port = FtpConfMng.FtpConfigData.FTPCommandPort;
                FTPCommon.MPDLFileList = new System.Collections.Generic.Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

                ServiceCollection collection = new ServiceCollection();
                collection.AddFtpServer(builder =>
                {
                    builder.Services.AddSingleton<IMembershipProvider, Accounts>();
                    builder.Services.AddSingleton<IFileSystemClassFactory, Folders>();
                    builder.Services.AddSingleton<IFtpCommandMiddleware, Watch>();
                });
                collection.Configure<FtpServerOptions>(options =>
                {
                    options.ServerAddress = ip;
                    options.Port = port;
                });
                services = collection.BuildServiceProvider();
                host = services.GetRequiredService<IFtpServerHost>();
                // StartAsync returns before the listener has bound the port; a port that cannot be
                // bound never starts listening.
                ManualResetEventSlim listening = new ManualResetEventSlim();
                services.GetRequiredService<IFtpServer>().ListenerStarted += (s, e) => listening.Set();
                try
                {
                    // Off the window's thread, whose synchronization context would wait on itself.
                    Task.Run(() => host.StartAsync(CancellationToken.None)).Wait();
                    if (!listening.Wait(10000)) throw new TimeoutException();
                }
                catch (Exception ex)
                {
                    LogDiagnosing.Log("Matftps.dll", "[LEVEL-Exception][start]{0}", ex.ToString());
                    FTPCommon.Log(Properties.Resources.ERR001, "", ip, port.ToString());
                    services.Dispose();
                    services = null;
                    host = null;
                    return false;
                }
                address = ip;
                FTPCommon.Log(Properties.Resources.EVENT_STARTSERVER, "", ip, port.ToString());
                return true;
            }
        }

        /// <summary>
        /// Stops listening; true also when the server was not running.
        /// </summary>
        public static bool stop()
        {
            lock (sync)
            {
                if (host == null)
                {
                    return true;
                }
                Task.Run(() => host.StopAsync(CancellationToken.None)).Wait();
                services.Dispose();
                services = null;
                host = null;
                FTPCommon.Log(Properties.Resources.EVENT_STOPSERVER, "", address, FtpConfMng.FtpConfigData.FTPCommandPort.ToString());
                return true;
            }
        }

        /// <summary>
        /// Logs on with the accounts of FtpUserCtl.
        /// </summary>
        private class Accounts : IMembershipProvider
        {
            public Task<MemberValidationResult> ValidateUserAsync(string username, string password)
            {
                FtpUser user = FtpUserCtl.Logon(username, password);
                if (user == null)
                {
                    return Task.FromResult(new MemberValidationResult(MemberValidationStatus.InvalidLogin));
                }
                ClaimsIdentity identity = new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, user.user) }, "matftps");
                return Task.FromResult(new MemberValidationResult(MemberValidationStatus.AuthenticatedUser, new ClaimsPrincipal(identity)));
            }
        }

        /// <summary>
        /// The account's folder is the root of what it sees; a relative folder is under the
        /// program's folder.
        /// </summary>
        private class Folders : IFileSystemClassFactory
        {
            public Task<IUnixFileSystem> Create(IAccountInformation accountInformation)
            {
                string folder = FtpUserCtl.GetFtpUserInfo(accountInformation.FtpUser.Identity.Name.ToUpper()).folder;
                if (!Path.IsPathRooted(folder))
                {
                    folder = OPProperties.AppFullPath + @"\" + folder;
                }
                Directory.CreateDirectory(folder);
                return Task.FromResult<IUnixFileSystem>(new DotNetFileSystem(folder, false));
            }
        }

        /// <summary>
        /// Logs each logon, refused or accepted, and records each file sent.
        /// </summary>
        private class Watch : IFtpCommandMiddleware
        {
            public async Task InvokeAsync(FtpExecutionContext context, FtpCommandExecutionDelegate next)
            {
                await next(context);
                System.Net.IPEndPoint remote = context.Connection.Features.Get<IConnectionFeature>().RemoteEndPoint;
                switch (context.Command.Name.ToUpperInvariant())
                {
                    case "PASS":
                        ClaimsPrincipal user = context.Connection.Features.Get<IAuthorizationInformationFeature>().FtpUser;
                        bool logged = user != null && user.Identity.IsAuthenticated;
                        FTPCommon.Log(logged ? Properties.Resources.CONNECTION_REQUEST : Properties.Resources.CONNECTION_REFUSAL,
                                      user == null ? "" : user.Identity.Name, remote.Address.ToString(), remote.Port.ToString());
                        break;
                    case "RETR":
                        IFileSystemFeature files = context.Connection.Features.Get<IFileSystemFeature>();
                        SearchResult<IUnixFileEntry> found = await files.FileSystem.SearchFileAsync(files.Path, context.Command.Argument, CancellationToken.None);
                        if (found != null && found.Entry != null)
                        {
                            FTPCommon.Fetched(found.FileName);
                        }
                        break;
                }
            }
        }
    }
}
