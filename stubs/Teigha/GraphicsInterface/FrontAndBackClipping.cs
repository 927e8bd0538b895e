// Stand-in for Teigha.GraphicsInterface.FrontAndBackClipping (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class FrontAndBackClipping {
        public double m_back;
        public bool m_clipBack;
        public bool m_clipFront;
        public double m_front;
    }
}
