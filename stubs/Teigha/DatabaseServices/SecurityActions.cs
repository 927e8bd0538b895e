// Stand-in for Teigha.DatabaseServices.SecurityActions (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.DatabaseServices
{
  [Flags]
  public enum SecurityActions
  {
  }
}
