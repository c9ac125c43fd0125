using System;

namespace MetaEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            cMain Main = new cMain();
            Main.PostInitialize();
        }
    }
}
