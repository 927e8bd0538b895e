namespace LanriLix.HmCommand
{
    /// <summary>A text command; CommandFactory registers every class that implements it.</summary>
    public interface ICommand
    {
        bool Execute(params object[] input);
        void Init();
        void Enter(EnterMode enterMode);
    }

    /// <summary>Degree/radian conversions used by the text commands.</summary>
    public static class AngleExtensions
    {
        public static double DegToRad(this double degree) => degree * System.Math.PI / 180.0;

        public static double RadToDeg(this double radian) => radian * 180.0 / System.Math.PI;
    }
}
