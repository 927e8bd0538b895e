using System;
using System.Windows;
using HmGeometry;
using LanriLix;
using LanriLix.Entities;
using LanriLix.View.Wpf;

namespace ViewerWindow
{
    /// <summary>
    /// A window hosting ViewControl. It opens the drawing named on the command line, else starts an empty drawing with a circle;
    /// then the LINE command waits for clicks in the view, and text commands (L, C, PL, DI, M) can be typed at the view.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var view = new ViewControl();
            view.LoadComplete += () =>
            {
                if (args.Length > 0)
                {
                    view.Open(args[0]);
                }
                else
                {
                    view.Entities.Add(new HmCircle(new HmPoint3D(0, 0, 0), 10));
                    view.ZoomExtents(1.5);
                }

                view.Command(CommandTypes.Line);
            };
            new Application().Run(new Window { Title = "LanriLix view", Width = 1024, Height = 768, Content = view });
        }
    }
}
