/*
 * A UserControl base adding typed Invoke and BeginInvoke overloads, so lambdas run on the
 * control's UI thread without delegate casts, and Invoke<TResult> returns its result already cast.
 */
using System;
using System.Windows.Forms;

namespace Welravex.RCNet.DecadeElite.Helper
{

    public class WinFormsControlBase : UserControl
    {
        public TResult Invoke<TResult>(Func<TResult> method)
        {
            return (TResult)base.Invoke(method);
        }

        public void Invoke(Action method)
        {
            base.Invoke(method);
        }

        public IAsyncResult BeginInvoke(Func<Object> method)
        {
            return base.BeginInvoke(method);
        }

        public IAsyncResult BeginInvoke(Action method)
        {
            return base.BeginInvoke(method);
        }

    }

}
