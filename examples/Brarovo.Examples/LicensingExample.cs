/*
 * Resolves a module id from a name or a number and creates a license client that caches in a
 * folder. It binds the client to the main license service, asks for one connection for that
 * module, and prints the answer and what the client and the folder hold afterwards. The exit code
 * is 0 only when the response status is Success, 1 for any other status and 2 for bad arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Brarovo.Licensing.Client;
using Brarovo.Licensing.Core;
using LicenseServer;

namespace Brarovo.Examples
{
    /// <summary>
    /// Клиент лицензий (019), как его использует процесс продукта: <c>Licensing MODULE CACHE_FOLDER</c>.
    /// Создаёт клиента с файловым кэшем в CACHE_FOLDER, связывает его с главным сервисом лицензий (стенд-ин, у которого
    /// нет лицензии), запрашивает подключение для модуля MODULE (номер или имя из <see cref="ModuleId"/>, например
    /// 200 или BackOffice), печатает ответ и состояние кэша.
    /// </summary>
    public static class LicensingExample
    {
        public static int Run(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Licensing MODULE CACHE_FOLDER   (MODULE: a number or a name of ModuleId, e.g. 200 or BackOffice)");
                return 2;
            }
            // Public constants of ModuleId, found by reflection. A name is matched ignoring case,
            // so "backoffice" matches BackOffice. Only when no name matches is the argument read
            // as a number, and that number is not checked against the list.
            var modules = typeof(ModuleId).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral).ToList();
            var module = modules.FirstOrDefault(f => string.Equals(f.Name, args[0], StringComparison.OrdinalIgnoreCase));
            int moduleId;
            if (module != null)
            {
                moduleId = (int)module.GetValue(null);
            }
            else if (!int.TryParse(args[0], out moduleId))
            {
                Console.Error.WriteLine("unknown module '{0}'; give a number or one of: {1}", args[0], string.Join(", ", modules.Select(f => f.Name)));
                return 2;
            }

            var folder = args[1];
            // The folder is created before the client that caches into it.
            Directory.CreateDirectory(folder);
            var client = LicenseServiceClient.CreateFileCached(folder);
            // The main license service is set before the connection request that follows.
            client.SetMainLicenseService(new MainLicenseService());

            var response = client.GetSingularConnections(moduleId);
            Console.WriteLine("connection for module {0} ({1}): {2}", moduleId, ModuleId.GetName(moduleId), response);

            var license = client.GetLicense();
            var connections = client.GetObtainedConnections();
            Console.WriteLine("cache in {0}:", folder);
            // Lists the cached *.lic files in the folder, sorted by name.
            Console.WriteLine("  files: {0}", string.Join(", ", Directory.GetFiles(folder, "*.lic").Select(Path.GetFileName).OrderBy(n => n)));
            Console.WriteLine("  licensed modules: {0}", license.GetModuleIds().Count == 0 ? "none" : string.Join(", ", license.GetModuleIds()));
            Console.WriteLine("  module {0} in the licence: {1}, expires: {2}", moduleId, client.IsModulePresent(moduleId),
                client.GetModuleExpireDateTime(moduleId).HasValue ? client.GetModuleExpireDateTime(moduleId).ToString() : "-");
            Console.WriteLine("  licence service state valid: {0}", client.IsServiceStateValid());
            Console.WriteLine("  obtained connections: {0}", connections.Length == 0
                ? "none"
                : string.Join(", ", connections.Select(c => string.Format("({0}, {1}{2})", c.ModuleId, c.ConnectionId, c.IsLocal ? ", local" : ""))));
            // Any status other than Success, including a refusal, gives exit code 1.
            return response.Status == GetConnectionsResponse.ResponseStatus.Success ? 0 : 1;
        }
    }
}
