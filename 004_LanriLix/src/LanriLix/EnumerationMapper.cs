/*
 * Converts LanriLix entity enumerations into the matching Teigha.DatabaseServices enumerations for
 * annotative states and 2D and 3D polyline vertex types. Each method starts from a default Teigha
 * value and overwrites it only for the cases it lists. Any unlisted input therefore falls through
 * to that default.
 */
namespace LanriLix
{
    public static class EnumerationMapper
    {
        public static Teigha.DatabaseServices.AnnotativeStates
        MapHmAnnotativeStatesToTeigha( LanriLix.Entities.AnnotativeStates i_hmState )
        {
            // The default is True, so any value other than False or NotApplicable, including True
            // itself, maps to True.
            Teigha.DatabaseServices.AnnotativeStates teigha_state = Teigha.DatabaseServices.AnnotativeStates.True;
            switch( i_hmState )
            {
            case LanriLix.Entities.AnnotativeStates.False:
                teigha_state = Teigha.DatabaseServices.AnnotativeStates.False;
                break;
            case LanriLix.Entities.AnnotativeStates.NotApplicable:
                teigha_state = Teigha.DatabaseServices.AnnotativeStates.NotApplicable;
                break;
            }
            return teigha_state;
        }

        public static Teigha.DatabaseServices.Vertex2dType
        MapHmVertex2dTypeToTeigha(LanriLix.Entities.Vertex2dType i_hmVtxType)
        {
            // PolylineVertex is the default and the result for any value other than FitVertex and
            // QuadSplineCPoint.
            Teigha.DatabaseServices.Vertex2dType teigha_Type = Teigha.DatabaseServices.Vertex2dType.PolylineVertex;
            switch (i_hmVtxType)
            {
            case LanriLix.Entities.Vertex2dType.FitVertex:
                teigha_Type = Teigha.DatabaseServices.Vertex2dType.FitVertex;
                break;
            case LanriLix.Entities.Vertex2dType.QuadSplineCPoint:
                teigha_Type = Teigha.DatabaseServices.Vertex2dType.QuadSplineCPoint;
                break;
            case LanriLix.Entities.Vertex2dType.PolylineVertex:
                break;
            }
            return teigha_Type;
        }

        public static Teigha.DatabaseServices.Vertex3dType
        MapHmVertex3dTypeToTeigha(LanriLix.Entities.Vertex3dType i_hmVtxType)
        {
            // PolylineVertex is the default and the result for any value other than FitVertex and
            // SplineControlVertex.
            Teigha.DatabaseServices.Vertex3dType teigha_Type = Teigha.DatabaseServices.Vertex3dType.PolylineVertex;
            switch (i_hmVtxType)
            {
            case LanriLix.Entities.Vertex3dType.FitVertex:
                teigha_Type = Teigha.DatabaseServices.Vertex3dType.FitVertex;
                break;
            case LanriLix.Entities.Vertex3dType.SplineControlVertex:
                teigha_Type = Teigha.DatabaseServices.Vertex3dType.SplineControlVertex;
                break;
            case LanriLix.Entities.Vertex3dType.PolylineVertex:
                break;
            }
            return teigha_Type;
        }
    }
}
