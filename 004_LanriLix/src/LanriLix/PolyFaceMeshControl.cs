/*
 * An empty class marked obsolete as an error, so any reference fails to compile with a message
 * pointing to SubDMesh.
 */
using System;
using Teigha.DatabaseServices;
using LanriLix.Entities;
using Teigha.Geometry;

namespace LanriLix
{
    [Obsolete("사용금지 SubDMesh를 이용하세요.",true)]
    class PolyFaceMeshControl
    {
    }
}
