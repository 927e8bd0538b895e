/*
 * Bridges the AutoCAD .NET API to the native LISP interpreter and builds small helpers on top of
 * it. AcadLispSym loads accore.dll on first use and binds acedGetSym, acedPutSym and acedInvoke
 * into static delegates. It then wraps the native result lists they return in ResultBuffer objects
 * that the caller disposes. ElecaeUtility calls InvokeLisp with a function name as the first
 * string element to read module bits, check a registered serial number or reload menus, and treats
 * a null buffer as failure. It also encrypts and decrypts strings with a fixed 128-bit key and IV,
 * and registers an application name in the active drawing.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;


using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace CalreNo
{
    public static  class ElecaeUtility
    {
        #region Chiavi di criptazione e decriptazione della password
        /// <summary>
        /// Both strings must stay 16 ASCII characters, because each character becomes one byte and
        /// KeySize and BlockSize of 128 bits need exactly 16-byte Key and IV values.
        /// </summary>
        private const String chiave = "KEY_PLACEHOLDER!";
        private const String iv     = "IV_PLACEHOLDER!!";
        #endregion

        private const string GeneralSettingsFile = "GeneralSettings.cfg";

        /// <summary>
        /// Encrypts the UTF-8 bytes of S with Rijndael in its default CBC mode with PKCS7 padding,
        /// then returns Base64. Because the key and IV never change, equal inputs give equal
        /// outputs. Example: a 5-character ASCII string is 5 bytes, padded to one 16-byte block,
        /// which Base64 writes as 24 characters.
        /// </summary>
        public static string Encode(string S)
        {
            RijndaelManaged RijndealCrypto = new RijndaelManaged();
            RijndealCrypto.KeySize = 128;
            RijndealCrypto.BlockSize = 128;

            RijndealCrypto.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(chiave);
            RijndealCrypto.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(iv);

            var result = System.Text.Encoding.UTF8.GetBytes(S);

            var encrypted = RijndealCrypto.CreateEncryptor().TransformFinalBlock(result, 0, result.Length);

            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Reverses Encode with the same key and IV. Any failure inside the try, such as text that
        /// is not Base64 or whose length or padding does not fit 16-byte blocks, returns S
        /// unchanged, so a value stored without encryption passes through as is.
        /// </summary>
        public static string Decode(string S)
        {
            RijndaelManaged RijndealCrypto = new RijndaelManaged();
            RijndealCrypto.KeySize = 128;
            RijndealCrypto.BlockSize = 128;

            RijndealCrypto.Key = ASCIIEncoding.ASCII.GetBytes(chiave);
            RijndealCrypto.IV = ASCIIEncoding.ASCII.GetBytes(iv);

            try
            {         
                byte[] encrypted = Convert.FromBase64String(S);                
                var decrypted = RijndealCrypto.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length);
                var result = System.Text.Encoding.UTF8.GetString(decrypted);

                return result;

            }
            catch
            {
                return S;
            }
        }

        #region Funzioni di Utilita' Varie
        public static string GetProgramName()
        {
            // The comparison of the start of PROGRAM is ordinal and case-sensitive, so any other
            // host name, including one that differs only in letter case, yields ICAD.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("PROGRAM").ToString().StartsWith("CalreNo", StringComparison.Ordinal))
                return "CALRENO";
            else
                return "ICAD";
        }

        //Controlla se il bit indica il modulo BimManager
        public static bool IsBimManager()
        {
            return GetProtectionBit(36);
        }

        //Controlla se il bit indica il modulo Translator
        public static bool IsTranslator()
        {
            return GetProtectionBit(3);
        }

        public static bool IsLight()
        {
            // Reads protection bit 2 through the same chkmodulo query as the other module checks.
            return GetProtectionBit(2);
        }


        //ricarica i menu di base
        public static bool ReloadBaseMenu()
        {          

            int stat = 0;
            // Calls the LISP function c:relmenu with no arguments. The buffer is disposed at once,
            // so the return value depends only on whether InvokeLisp gave a non-null buffer, which
            // needs status RTNORM and a result pointer.
            using (ResultBuffer rbRes = AcadLispSym.InvokeLisp(new ResultBuffer(new TypedValue(5005, "c:relmenu")), ref stat))
            {
                if (rbRes == null) return false;
            }
            return true;
        }

       


        public static bool GetProtectionBit(int bit)
        {
            int stat = 0;
            bool ris = false;
            // The argument list is the function name (type code 5005, RTSTR) followed by the bit
            // as a short integer (5003, RTSHORT).
            using (ResultBuffer rbRes = AcadLispSym.InvokeLisp(new ResultBuffer(new TypedValue(5005, "chkmodulo"), new TypedValue(5003,bit) ), ref stat))
            {
                if (rbRes == null) return false;
                ResultBufferEnumerator iter = rbRes.GetEnumerator();
                // Each T atom overwrites ris, so the last one wins. A result holding only other
                // codes, such as nil, leaves ris false.
                while (iter.MoveNext())
                {
                    TypedValue tvt = (TypedValue)iter.Current;
                    if (tvt.TypeCode == (int)LispDataType.T_atom)
                    {
                        ris = (bool)tvt.Value;
                    }
                }
            }           
            return ris;
        }

        public static bool isTrial()
        {

            int stat = 0;
            // The serial number itself is discarded. A null buffer, caused by a status other than
            // RTNORM or by no result pointer, is read as a trial installation.
            using (ResultBuffer rbRes = AcadLispSym.InvokeLisp(new ResultBuffer(new TypedValue(5005, "getregisteredserialnumber")), ref stat))
            {
                if (rbRes == null) return true;
            }
            return false;
        }


        //Funzione di supporto per aggiungere un nuovo APPID al database corrente
        static void AddRegAppTableRecord(string regAppName)
        {
            //Variabili
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            //Istanza le Transazione
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                try
                {
                    //Recupero la tabella delle RegApp
                    RegAppTable rat = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead, false);

                    // Adding only when the name is absent avoids duplicates. UpgradeOpen switches
                    // the table, already open for read, to write mode inside the same transaction.
                    if (!rat.Has(regAppName))
                    {
                        //Passo la tabella in scrittura 
                        rat.UpgradeOpen();

                        //Istanzio il nuovo regApp
                        RegAppTableRecord regApp = new RegAppTableRecord();
                        regApp.Name = regAppName;

                        //aggiungo il nuovo regApp 
                        rat.Add(regApp);
                        // Registers the new record with the transaction so that it is committed or
                        // aborted together with it.
                        tr.AddNewlyCreatedDBObject(regApp, true);
                    }


                }
                catch
                {
                }
                finally
                {
                    // Commit sits in finally, so the transaction is committed even after an
                    // exception that the empty catch has swallowed.
                    tr.Commit();
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Holds one process-wide binding to the native LISP entry points. Every public call passes
    /// through CheckAccess first and then uses the static delegates and library handle below.
    /// </summary>
    public class AcadLispSym
    {
        #region Define Constant

        /// <summary>
        /// Result type codes of the native LISP interface. ElecaeUtility passes 5005 and 5003 by
        /// number, and this class reads only RTNORM and RTERROR.
        /// </summary>
        private const int RTNONE = 5000;
        private const int RTREAL = 5001;
        private const int RTPOINT = 5002;
        private const int RTSHORT = 5003;
        private const int RTANG = 5004;
        private const int RTSTR = 5005;
        private const int RTENAME = 5006;
        private const int RTPICKS = 5007;
        private const int RTORINT = 5008;
        private const int RT3DPOINT = 5009;
        private const int RTLONG = 5010;
        private const int RTVOID = 5014;
        private const int RTLB = 5016;
        private const int RTLE = 5017;
        private const int RTDOTE = 5018;
        private const int RTNIL = 5019;
        private const int RTDXF0 = 5020;
        private const int RTT = 5021;
        private const int RTRESBUF = 5023;
        private const int RTMODELESS = 5027;
        private const int RTNORM = 5100;
        private const int RTERROR = -5001;
        private const int RTCAN = -5002;
        private const int RTREJ = -5003;
        private const int RTFAIL = -5004;
        private const int RTKWORD = -5005;
        private const int RTINPUTTRUNCATED = -5008;

        #endregion

        #region Import External Fuction

        /// <summary>
        /// Cdecl with Unicode marshaling sends the symbol name as a UTF-16 string, and the out
        /// pointer receives a native result list.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        delegate int acedGetSymDelegate(string args, out System.IntPtr result);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        delegate int acedInvokeDelegate(System.IntPtr args, out System.IntPtr result);


        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        delegate int acedPutSymDelegate(string args, System.IntPtr result);

        /// <summary>
        /// These stay null until CheckAccess binds them, and they are reset to null together with
        /// m_pDll when binding fails.
        /// </summary>
        private static acedPutSymDelegate m_acedPutSym = null;
        private static acedGetSymDelegate m_acdeGetSym = null;
        private static acedInvokeDelegate m_acedInvoke = null;

        /// <summary>
        /// A non-zero handle tells CheckAccess that the library is loaded and the delegates are
        /// already bound.
        /// </summary>
        private static System.IntPtr m_pDll = System.IntPtr.Zero;



        #endregion

        #region Methodes

        /// <summary>
        /// Loads and binds only once, and later calls return true at once while m_pDll is non-zero.
        /// Each failure branch shows a message box, and the catch frees the library so that the
        /// next call starts over.
        /// </summary>
        private static bool CheckAccess()
        {
            //Load the "interface" library
            if (m_pDll == System.IntPtr.Zero)
            {
                m_pDll = NativeMethods.LoadLibrary("accore.dll");

                if (m_pDll == System.IntPtr.Zero)
                {
                    MessageBox.Show("Impossibile identificare il motore CAD");
                    return false;
                }

                try
                {
                    //Cattura il metodo della funzione che ottiene un simbolo LISP
                    System.IntPtr pp = NativeMethods.GetProcAddress(m_pDll, "acedGetSym");
                    // A missing export gives a zero pointer, which makes
                    // GetDelegateForFunctionPointer throw, so control goes to the catch below.
                    m_acdeGetSym = (acedGetSymDelegate)Marshal.GetDelegateForFunctionPointer(pp, typeof(acedGetSymDelegate));

                    //Cattura il metodo della funzione che setta un simbolo LISP
                    pp = NativeMethods.GetProcAddress(m_pDll, "acedPutSym");
                    m_acedPutSym = (acedPutSymDelegate)Marshal.GetDelegateForFunctionPointer(pp, typeof(acedPutSymDelegate));

                    //Cattura il metodo della funzione che invoca una funzione LISP
                    pp = NativeMethods.GetProcAddress(m_pDll, "acedInvoke");
                    m_acedInvoke = (acedInvokeDelegate)Marshal.GetDelegateForFunctionPointer(pp, typeof(acedInvokeDelegate));
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Error while CAD engine access method iniatization");
                    MessageBox.Show(ex.Message);

                    bool rel = NativeMethods.FreeLibrary(m_pDll);

                    m_pDll = System.IntPtr.Zero;
                    m_acdeGetSym = null;
                    m_acedPutSym = null;
                    m_acedInvoke = null;

                    return false;
                }
            }

            return true;
        }

        public static ResultBuffer AcadGetSym(string varname, ref int stat)
        {
            System.IntPtr l_pSymValue = System.IntPtr.Zero;

            if (!CheckAccess()) return null;

            try
            {
                // stat is overwritten only when the native call returns. If the call throws, the
                // caller's incoming value stays and decides the return below.
                stat = m_acdeGetSym.Invoke(varname, out l_pSymValue);
            }
            catch (System.Exception ex)
            {

                StringBuilder strr = new StringBuilder();

                strr.AppendLine("Error while accessing a CAD Engine variable");
                strr.AppendLine("");
                strr.AppendLine(ex.Message);
                strr.AppendLine("");
                strr.AppendLine(ex.StackTrace);

                MessageBox.Show(strr.ToString());


            }

            ResultBuffer RBvarvalue = null;
            if (l_pSymValue != System.IntPtr.Zero)
            {
                // With autoDelete true, disposing the returned ResultBuffer frees the native list,
                // and the callers in ElecaeUtility do this with using blocks.
                RBvarvalue = ResultBuffer.Create(l_pSymValue, true);
            }

            // Only status RTNORM (5100) returns the buffer, and any other code gives null. A zero
            // result pointer gives null even with RTNORM.
            if (stat == RTNORM)
                return RBvarvalue;
            else
                return null;


        }

        public static int AcadPutSym(string varname, ResultBuffer rb)
        {
            int stat = 0;

            // Returns RTERROR (-5001) when the library cannot be bound, and returns 0 if the
            // native call throws.
            if (!CheckAccess()) return RTERROR;

            try
            {

                // Only the native pointer of rb is passed, so rb must stay alive and undisposed
                // during the call, and the caller keeps ownership of it.
                stat = m_acedPutSym.Invoke(varname, rb.UnmanagedObject);
            }
            catch (System.Exception ex)
            {

                StringBuilder strr = new StringBuilder();

                strr.AppendLine("Error while writing a CAD Engine variable");
                strr.AppendLine("");
                strr.AppendLine(ex.Message);
                strr.AppendLine("");
                strr.AppendLine(ex.StackTrace);

                MessageBox.Show(strr.ToString());


            }

            return stat;
        }

        /// <summary>
        /// Expects args to begin with the LISP function name as a string, followed by its
        /// arguments. The error text also shows that first element.
        /// </summary>
        public static ResultBuffer InvokeLisp(ResultBuffer args, ref int stat)
        {
            System.IntPtr l_pEntValue = System.IntPtr.Zero;

            if (!CheckAccess()) return null;

            try
            {
                stat = m_acedInvoke.Invoke(args.UnmanagedObject, out l_pEntValue);
            }
            catch (System.Exception ex)
            {

                StringBuilder strr = new StringBuilder();

                strr.AppendLine("Error while invoking a CAD Engine method");
                strr.AppendLine("");
                if (args.AsArray().Length > 0) strr.AppendLine(args.AsArray()[0].Value.ToString());
                strr.AppendLine("");
                strr.AppendLine(ex.Message);
                strr.AppendLine("");
                strr.AppendLine(ex.StackTrace);

                MessageBox.Show(strr.ToString());


            }

            ResultBuffer RBvalue = null;
            if (l_pEntValue != System.IntPtr.Zero )
            {
                // Follows the same ownership and status rules as AcadGetSym: the caller disposes
                // the result, and any status other than RTNORM gives null.
                RBvalue = ResultBuffer.Create(l_pEntValue, true);
            }

            if (stat == RTNORM)
                return RBvalue;
            else
                return null;


        }

        #endregion

        #region Access Functions


        public static void StartAccess()
        {
        }

        public static void EndAccess()
        {
        }


        #endregion
    }

}
