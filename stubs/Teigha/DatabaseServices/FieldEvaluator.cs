// Stand-in for Teigha.DatabaseServices.FieldEvaluator (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class FieldEvaluator {
        /// <summary>
        /// These throw NotImplementedException in this stub, where the engine compiles, evaluates
        /// or initializes the field.
        /// </summary>
        public void Compile(Teigha.DatabaseServices.Field p0, Teigha.DatabaseServices.Database p1, Teigha.DatabaseServices.FieldResultImp p2) { throw new System.NotImplementedException(); }
        public void Evaluate(Teigha.DatabaseServices.Field p0, int p1, Teigha.DatabaseServices.Database p2, Teigha.DatabaseServices.FieldResultImp p3) { throw new System.NotImplementedException(); }
        public OdFdFieldEvaluator* GetImpObj() { throw new System.NotImplementedException(); }
        public void Initialize(Teigha.DatabaseServices.Field p0) { throw new System.NotImplementedException(); }
    }
}
