/*
 * DoWork only calls the static UpgradeForm.CheckForUpgradeHeadless, and the class holds no state.
 */
using System.Windows.Forms;
namespace Captures
{
    public class Worker
    {
        public void DoWork()
        {
            UpgradeForm.CheckForUpgradeHeadless();
        }
    }
}
