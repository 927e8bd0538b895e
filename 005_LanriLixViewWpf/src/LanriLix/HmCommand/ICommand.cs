namespace LanriLix.HmCommand
{
    /// <summary>A text command; CommandFactory registers every class that implements it.</summary>
    public interface ICommand
    {
    }
}
