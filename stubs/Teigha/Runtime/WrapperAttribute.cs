// Stand-in for Teigha.Runtime.WrapperAttribute (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Runtime
{
  /// <summary>Names the native class a managed wrapper class stands for.</summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum)]
  public sealed partial class WrapperAttribute : Attribute
  {
    public WrapperAttribute(string name) { Name = name; }

    public string Name { get; }
  }
}
