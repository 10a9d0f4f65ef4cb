using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;

/// <summary>
/// The program keeps its state in static fields and its loop never ends by itself, so the tests
/// share one class, which runs them one at a time, and each stops the loop it started.
/// </summary>
public class BalloonTests
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
    private static readonly Assembly program = Assembly.Load("Program");
    private static readonly Type generated = program.GetType("_SmallBasicProgram");

    private static Primitive Get(string name)
    {
        return (Primitive)generated.GetField(name, Private).GetValue(null);
    }

    private static double Number(string name)
    {
        return double.Parse(Get(name).ToString(), CultureInfo.InvariantCulture);
    }

    private static void Set(string name, Primitive value)
    {
        generated.GetField(name, Private).SetValue(null, value);
    }

    private static void Call(string name)
    {
        generated.GetMethod(name, Private).Invoke(null, null);
    }

    // Starts the program as its Main does, on a thread of its own, and returns once its loop runs.
    // The test host swallows a background thread's exception, so a program that dies before its
    // loop, as when no display opens, fails the test instead of hanging it.
    private static Thread Start()
    {
        Set("gamewon", "");
        var thread = new Thread(() => program.EntryPoint.Invoke(null, null)) { IsBackground = true };
        thread.Start();
        var watch = Stopwatch.StartNew();
        while (Get("gamewon") != "False")
        {
            Assert.True(watch.ElapsedMilliseconds < 5000);
            Thread.Sleep(1);
        }
        return thread;
    }

    // Ends the loop through the program's own condition and waits for it to stop.
    private static void Stop(Thread thread)
    {
        Set("gamewon", "True");
        Assert.True(thread.Join(5000));
    }

    private static Form Window
    {
        get { return Application.OpenForms[0]; }
    }

    [Fact]
    public void BalloonFliesUpAndDownInsideTheWindow()
    {
        var thread = Start();
        double x = Number("balloonx");
        double y = Number("balloony");
        double travel = 0;
        var watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < 1000)
        {
            Thread.Sleep(10);
            double next = Number("balloony");
            Assert.Equal(x, Number("balloonx"));
            Assert.Equal(0, (next - y) % 2);
            Assert.InRange(next, 0, 480);
            travel += System.Math.Abs(next - y);
            y = next;
        }
        Stop(thread);
        Assert.InRange(x, 1, 90);
        // About 60 frames of 2 pixels each.
        Assert.InRange(travel, 30, 400);
        var drawn = (Point)Window.Invoke(new Func<Point>(() => Window.Controls[Get("balloon").ToString()].Location));
        Assert.Equal(new Point((int)x, (int)Number("balloony")), drawn);
    }

    [Fact]
    public void BalloonTurnsAtRandomButInwardAtTheTopAndBottomBands()
    {
        Stop(Start());
        int ups = 0;
        for (int i = 0; i < 40; i++)
        {
            Set("balloony", 240);
            Call("changeydirection");
            ups += Number("balloondeltay") < 0 ? 1 : 0;
            Set("balloony", 5);
            Call("changeydirection");
            Assert.Equal(2, Number("balloondeltay"));
        }
        Assert.InRange(ups, 1, 39);
        // The bottom band follows the window's current height.
        Window.Invoke((MethodInvoker)(() => Window.ClientSize = new Size(640, 200)));
        try
        {
            for (int i = 0; i < 20; i++)
            {
                Set("balloony", 240);
                Call("changeydirection");
                Assert.Equal(-2, Number("balloondeltay"));
            }
        }
        finally
        {
            Window.Invoke((MethodInvoker)(() => Window.ClientSize = new Size(640, 480)));
        }
    }

    [Fact]
    public void FrameSleepsOffItsBudgetOrWritesTheOverrun()
    {
        // Halfway through a fresh frame only its sleep is left: the step came first, so the sleep
        // is timed from the frame's start and the stopped loop moves the balloon no further.
        var thread = Start();
        var first = Get("start");
        while (Get("start") == first)
        {
            Thread.Sleep(1);
        }
        Thread.Sleep(8);
        double y = Number("balloony");
        Stop(thread);
        Assert.Equal(y, Number("balloony"));
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Set("start", Clock.ElapsedMilliseconds);
            var watch = Stopwatch.StartNew();
            Call("framerate");
            Assert.InRange(watch.ElapsedMilliseconds, 10, 1000);
            Assert.Equal("", output.ToString());
            Set("start", Clock.ElapsedMilliseconds - 100);
            Call("framerate");
            Assert.Matches(@"^delay = -8\d\.\d+\r?\n$", output.ToString());
        }
        finally
        {
            Console.SetOut(console);
        }
    }
}
