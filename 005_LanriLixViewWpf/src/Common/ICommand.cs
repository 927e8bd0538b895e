namespace LanriLix.HmCommand
{
    /// <summary>A text command; CommandFactory registers every class that implements it.</summary>
    public interface ICommand
    {
        bool Execute(params object[] input);
        void Init();
        void Enter(EnterMode enterMode);
    }
}
