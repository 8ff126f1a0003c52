using Microsoft.Win32;
using TelbeRo.Common.Shell;

namespace TelbeRo.Common
{
}
