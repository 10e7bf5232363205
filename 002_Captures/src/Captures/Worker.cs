/*
 * DoWork only calls the static UpgradeForm.Upgrade1, and the class holds no state.
 */
using System.Windows.Forms;
namespace Captures
{
    public class Worker
    {
        public void DoWork()
        {
            UpgradeForm.Upgrade1();
        }
    }
}
