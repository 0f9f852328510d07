using System.Windows.Forms;

namespace PistolGrip
{
}
