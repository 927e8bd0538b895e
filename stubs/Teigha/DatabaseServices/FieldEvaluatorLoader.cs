// Stand-in for Teigha.DatabaseServices.FieldEvaluatorLoader (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class FieldEvaluatorLoader {
        /// <summary>
        /// Both throw NotImplementedException in this stub, where the engine looks up an evaluator.
        /// </summary>
        public Teigha.DatabaseServices.FieldEvaluator FindEvaluator(Teigha.DatabaseServices.Field p0, ref string p1) { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.FieldEvaluator GetEvaluator(string p0) { throw new System.NotImplementedException(); }
    }
}
