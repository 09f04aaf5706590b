// The host's part: hands a terminal request (a JSON file in P_Innner_Request's names) to
// PosProc.General and prints what comes back.
using System;
using System.IO;
using AldeRen.Proc;
using CommonService.PubData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <request.json>");
                return 2;
            }
            object request = JToken.Parse(File.ReadAllText(args[0]));
            bool ok = PosProc.General(request, out object response, out MsgInfo msgInfo);
            Console.WriteLine("result: " + ok);
            Console.WriteLine("response: " + JsonConvert.SerializeObject(response));
            Console.WriteLine("msgInfo: " + msgInfo);
            return ok ? 0 : 1;
        }
    }
}
