/*
 * Looks up strings through a ResourceManager over a named resource set in the executing assembly,
 * always with the en-US culture, and returns an empty string when the lookup throws.
 */
using System.Resources;
using System.Reflection;
using System;
using System.Text;
using System.Globalization;
namespace TORTEZA.MailConvertor.Common
{
    class ClassResourceManager
    {
        ResourceManager obj_resManager;
        public string GetString(string p_strName)
        {
            try
            {
                 // A fixed culture means the thread's UI culture is ignored, and lookups fall back
                 // from en-US to en and then to the neutral resources.
                 CultureInfo ObjCultureInfo= new CultureInfo("en-US");
                string sResult = obj_resManager.GetString(p_strName, ObjCultureInfo);
                return sResult;
            }
            catch (Exception)
            {
                // Also reached when the constructor failed and obj_resManager stayed null.
                return "";
            }
        }
        public ClassResourceManager()
        {
            obj_resManager = null;
            try
            {
                obj_resManager = new ResourceManager("BeldeTor.BeldeTor", Assembly.GetExecutingAssembly());
            }
            catch (Exception)
            {

            }
        }

    }
}
