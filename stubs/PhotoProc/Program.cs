// Stand-in for PhotoProc.exe, the suite's photo importer, which is another program and not in
// this repository. The pocket bar's import button starts it with /takein; this stand-in only
// says what it is. It is built with Leaflet and copied beside Leaflet.exe.
using System.Windows.Forms;

static class Program
{
    static void Main(string[] args)
    {
        MessageBox.Show("これは写真取りこみ（PhotoProc.exe）の代わりのプログラムです。\n引数: " + string.Join(" ", args),
            "PhotoProc (stand-in)");
    }
}
