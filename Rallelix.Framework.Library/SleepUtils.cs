/*
 * Waits a fixed or random number of seconds on a worker task while the calling thread pumps
 * Windows Forms messages every 100 ms, keeping a UI thread responsive.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace Rallelix.Framework.Library
{
  public class SleepUtils
  {
    static Random rand = new Random();

    /// <summary>
    /// 초단위로 Sleep합니다.
    /// </summary>
    /// <param name="MinSecond">초단위 (0.1 -> 100)</param>
    public static void SleepAsync(double MinSecond)
    {
      SleepAsync(MinSecond, MinSecond);
    }

    /// <summary>
    /// 초단위로 Sleep합니다.
    /// </summary>
    /// <param name="MinSecond">초단위 (0.1 -> 100)</param>
    public static void SleepAsync(double MinSecond, double MaxSecond)
    {
      Task task = Task.Run(() =>
      {
        if (MinSecond == MaxSecond)
        {
          Thread.Sleep(Convert.ToInt32(MinSecond * 1000));
        }
        else
        {
          // Next's upper bound is exclusive and MaxSecond gets one extra second, so min 1 and max
          // 2 sleep between 1000 and 2999 ms.
          Thread.Sleep(rand.Next(Convert.ToInt32(MinSecond * 1000), Convert.ToInt32((MaxSecond + 1) * 1000)));
        }
      });

      while (!task.Wait(TimeSpan.FromMilliseconds(100))) Application.DoEvents();
    }
  }
}
