// What a COM client does with DalteTix: creates the Bridge and calls it through IBridge only.
using DalteTix;
using System;

namespace DalteTixExample
{
    static class Program
    {
        static readonly string[] Fields = { "Status", "Schedule", "Testname", "Barcode", "Voltage", "Current", "TestTime", "NominalCapacity", "NoSuchField" };

        static void ShowCircuit(IBridge bridge, int circuit)
        {
            foreach (string field in Fields)
                Console.WriteLine("  circuit {0} {1}: \"{2}\" / {3}", circuit, field,
                    bridge.GetStringValue(circuit, field), bridge.GetNumericValue(circuit, field));
        }

        static int Main(string[] args)
        {
            if (args.Length != 8 || !int.TryParse(args[1], out int port) || !int.TryParse(args[4], out int circuit) || !float.TryParse(args[7], out float rate))
            {
                Console.Error.WriteLine("usage: DalteTixExample <address> <port> <user> <password> <circuit> <schedule> <test name> <rate>");
                return 2;
            }
            IBridge bridge = new Bridge();

            bool connected = bridge.Connect(args[0], port, args[2], args[3]);
            Console.WriteLine("Connect({0}, {1}, {2}): {3}, IsConnected {4}", args[0], port, args[2], connected, bridge.IsConnected);
            if (!connected)
                return 1;
            Console.WriteLine("NumberOfCircuits: {0}", bridge.NumberOfCircuits);
            ShowCircuit(bridge, circuit);

            Console.WriteLine("StartTest({0}, {1}, {2}, {3}): {4}", circuit, args[5], args[6], rate, bridge.StartTest(circuit, args[5], args[6], rate));
            Console.WriteLine("DoScan: {0}", bridge.DoScan());
            ShowCircuit(bridge, circuit);

            Console.WriteLine("Disconnect: {0}, IsConnected {1}", bridge.Disconnect(), bridge.IsConnected);
            return 0;
        }
    }
}
