using Microsoft.Win32;

namespace TelbeRo.Common.Shell
{
}
