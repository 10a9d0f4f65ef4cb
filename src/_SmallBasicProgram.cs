/*
 * Animates one small ellipse in the graphics window, moving it up or down at a fixed speed. The
 * vertical direction is chosen again at random every 1.5 seconds' worth of frames, and also
 * whenever the ellipse reaches the padded top or bottom edge. All state lives in static fields
 * shared by the methods, so _Main must call createballoon before the loop, which reads balloon,
 * balloony and gh. Each loop pass records its start time, may call changeydirection (which relies
 * on getrandsign setting sign), moves the shape, and then lets framerate sleep out the rest of a
 * 1000/fps millisecond frame.
 */
#pragma warning disable 109

sealed class _SmallBasicProgram
{
    static Microsoft.SmallBasic.Library.Primitive fps;
    static Microsoft.SmallBasic.Library.Primitive balloon_width;
    static Microsoft.SmallBasic.Library.Primitive balloon_height;
    static Microsoft.SmallBasic.Library.Primitive balloon_speed;
    static Microsoft.SmallBasic.Library.Primitive secs_till_ball_changes_dir;
    static Microsoft.SmallBasic.Library.Primitive stps_till_ball_changes_dir;
    static Microsoft.SmallBasic.Library.Primitive window_padding;
    static Microsoft.SmallBasic.Library.Primitive currstep;
    static Microsoft.SmallBasic.Library.Primitive gamewon;
    static Microsoft.SmallBasic.Library.Primitive start;
    static Microsoft.SmallBasic.Library.Primitive balloony;
    static Microsoft.SmallBasic.Library.Primitive gh;
    static Microsoft.SmallBasic.Library.Primitive balloondeltay;
    static Microsoft.SmallBasic.Library.Primitive balloonx;
    static Microsoft.SmallBasic.Library.Primitive balloondeltax;
    static Microsoft.SmallBasic.Library.Primitive balloon;
    static Microsoft.SmallBasic.Library.Primitive gw;
    static Microsoft.SmallBasic.Library.Primitive x;
    static Microsoft.SmallBasic.Library.Primitive sign;
    static Microsoft.SmallBasic.Library.Primitive delay;
    
    [global::System.STAThreadAttribute()]
    internal static void _Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        _SmallBasicProgram.fps = ((Microsoft.SmallBasic.Library.Primitive)(60));
        _SmallBasicProgram.balloon_width = ((Microsoft.SmallBasic.Library.Primitive)(20));
        _SmallBasicProgram.balloon_height = ((Microsoft.SmallBasic.Library.Primitive)(20));
        _SmallBasicProgram.balloon_speed = ((Microsoft.SmallBasic.Library.Primitive)(2));
        _SmallBasicProgram.secs_till_ball_changes_dir = ((Microsoft.SmallBasic.Library.Primitive)(1.5));
        // With 1.5 seconds at 60 fps this is 90 frames between random direction changes.
        _SmallBasicProgram.stps_till_ball_changes_dir = ((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.secs_till_ball_changes_dir * _SmallBasicProgram.fps));
        _SmallBasicProgram.window_padding = ((Microsoft.SmallBasic.Library.Primitive)(10));
        _SmallBasicProgram.createballoon();
        // Starting the counter at the threshold means the first pass increments it to 91, which is
        // at least 90, so changeydirection gives balloondeltay a value before the first move.
        _SmallBasicProgram.currstep = ((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.stps_till_ball_changes_dir));
        _SmallBasicProgram.gamewon = ((Microsoft.SmallBasic.Library.Primitive)("False"));
        while ((_SmallBasicProgram.gamewon == ((Microsoft.SmallBasic.Library.Primitive)("False"))))
        {
            // framerate subtracts the time since this reading from the frame budget.
            _SmallBasicProgram.start = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds));
            _SmallBasicProgram.currstep = ((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.currstep + 1));
            // Near an edge a direction change is forced even mid-countdown, and changeydirection
            // then points the balloon back inward. Resetting currstep to 0 restarts the 90-frame
            // countdown from either trigger.
            if (((_SmallBasicProgram.currstep >= _SmallBasicProgram.stps_till_ball_changes_dir) 
                        || ((_SmallBasicProgram.balloony <= _SmallBasicProgram.window_padding) 
                        || (_SmallBasicProgram.balloony >= (_SmallBasicProgram.gh - _SmallBasicProgram.window_padding)))))
            {
                _SmallBasicProgram.changeydirection();
                _SmallBasicProgram.currstep = ((Microsoft.SmallBasic.Library.Primitive)(0));
            }
            _SmallBasicProgram.balloony = ((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.balloony + _SmallBasicProgram.balloondeltay));
            _SmallBasicProgram.balloonx = ((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.balloonx + _SmallBasicProgram.balloondeltax));
            Microsoft.SmallBasic.Library.Shapes.Move(_SmallBasicProgram.balloon, _SmallBasicProgram.balloonx, _SmallBasicProgram.balloony);
            _SmallBasicProgram.framerate();
        }
        // Keeps the text window open at exit if framerate's overrun messages made it appear.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
    
    /// <summary>
    /// Creates the 20 by 20 ellipse and places it at random, caching the window width and height in
    /// gw and gh for later edge tests.
    /// </summary>
    static void createballoon()
    {
        _SmallBasicProgram.balloon = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Shapes.AddEllipse(_SmallBasicProgram.balloon_width, _SmallBasicProgram.balloon_height)));
        _SmallBasicProgram.gw = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.GraphicsWindow.Width));
        // GetRandomNumber(n) returns an integer from 1 to n, so a 640-wide window gives x in 1..90
        // (640/8 + 10), which keeps the balloon near the left side.
        _SmallBasicProgram.balloonx = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Math.GetRandomNumber((_SmallBasicProgram.gw / ((Microsoft.SmallBasic.Library.Primitive)(8))) + _SmallBasicProgram.window_padding)));
        _SmallBasicProgram.gh = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.GraphicsWindow.Height));
        // Subtracting twice the padding and then adding it back keeps y inside the band the loop
        // treats as not touching an edge. For example, a height of 480 with padding 10 gives y in
        // 11..470.
        _SmallBasicProgram.balloony = ((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Math.GetRandomNumber((_SmallBasicProgram.gh - (_SmallBasicProgram.window_padding * ((Microsoft.SmallBasic.Library.Primitive)(2)))))) + _SmallBasicProgram.window_padding));
        Microsoft.SmallBasic.Library.Shapes.Move(_SmallBasicProgram.balloon, _SmallBasicProgram.balloonx, _SmallBasicProgram.balloony);
    }
    
    /// <summary>
    /// Writes +1 or -1 with equal chance into the shared sign field, since GetRandomNumber(2)
    /// yields 1 or 2. Callers read sign afterwards instead of a return value.
    /// </summary>
    static void getrandsign()
    {
        _SmallBasicProgram.x = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Microsoft.SmallBasic.Library.Primitive)(2)))));
        if ((_SmallBasicProgram.x == ((Microsoft.SmallBasic.Library.Primitive)(1))))
        {
            _SmallBasicProgram.sign = ((Microsoft.SmallBasic.Library.Primitive)(1));
        }
        else
        {
            _SmallBasicProgram.sign = ((Microsoft.SmallBasic.Library.Primitive)(-1));
        }
    }
    
    /// <summary>
    /// Pads each frame to 1000/fps milliseconds, about 16.67 ms at 60 fps. If the frame's work took
    /// 5 ms, the delay is about 11.67 ms.
    /// </summary>
    static void framerate()
    {
        _SmallBasicProgram.delay = ((Microsoft.SmallBasic.Library.Primitive)((((Microsoft.SmallBasic.Library.Primitive)(1000)) / _SmallBasicProgram.fps) - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - _SmallBasicProgram.start)));
        if ((_SmallBasicProgram.delay > ((Microsoft.SmallBasic.Library.Primitive)(0))))
        {
            Microsoft.SmallBasic.Library.Program.Delay(_SmallBasicProgram.delay);
        }
        else
        {
            // When the work already used the whole budget, no sleep happens and the zero or
            // negative delay is printed instead, so overrunning frames just run late.
            Microsoft.SmallBasic.Library.TextWindow.WriteLine(((Microsoft.SmallBasic.Library.Primitive)("delay = " + _SmallBasicProgram.delay)));
        }
    }
    
    /// <summary>
    /// Sets the vertical velocity to plus or minus balloon_speed. The random sign comes first, and
    /// the edge checks after it override it: at or above the top padding it becomes +1 (moving down
    /// by 2 per frame), and at or below the bottom padding it becomes -1. The bottom check runs
    /// second, so it wins if both apply.
    /// </summary>
    static void changeydirection()
    {
        _SmallBasicProgram.getrandsign();
        // Reading the height again lets the bottom edge follow a resized window.
        _SmallBasicProgram.gh = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.GraphicsWindow.Height));
        if ((_SmallBasicProgram.balloony <= _SmallBasicProgram.window_padding))
        {
            _SmallBasicProgram.sign = ((Microsoft.SmallBasic.Library.Primitive)(1));
        }
        if ((_SmallBasicProgram.balloony >= (_SmallBasicProgram.gh - _SmallBasicProgram.window_padding)))
        {
            _SmallBasicProgram.sign = ((Microsoft.SmallBasic.Library.Primitive)(-1));
        }
        _SmallBasicProgram.balloondeltay = ((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.sign * _SmallBasicProgram.balloon_speed));
    }

    static void changexdirection()
    {
        _SmallBasicProgram.getrandsign();
        _SmallBasicProgram.gh = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.GraphicsWindow.Height));
        if ((_SmallBasicProgram.balloonx <= _SmallBasicProgram.window_padding))
        {
            _SmallBasicProgram.sign = ((Microsoft.SmallBasic.Library.Primitive)(1));
        }
        if ((_SmallBasicProgram.balloonx >= ((_SmallBasicProgram.gw / ((Microsoft.SmallBasic.Library.Primitive)(4))) - _SmallBasicProgram.window_padding)))
        {
            _SmallBasicProgram.sign = ((Microsoft.SmallBasic.Library.Primitive)(-1));
        }
        _SmallBasicProgram.balloondeltax = ((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.sign * _SmallBasicProgram.balloon_speed));
    }
}
