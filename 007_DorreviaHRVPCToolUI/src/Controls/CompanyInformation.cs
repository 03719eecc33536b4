/*
 * Holds an installer company's name, address, phone and email, and turns them into one
 * semicolon-separated text line and back. Serialize writes the fields in a fixed order, and
 * Deserialize reads them back by position.
 */
using System;
using Dorrevia.HRV.PCTool;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    public class CompanyInformation
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }

        public static string Serialize(CompanyInformation CI)
        {
            try
            {
                string result = CI.Name + ";" + CI.Address + ";" + CI.Phone + ";" + CI.Email + "\t";
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        public static CompanyInformation Deserialize(string SerializedClass)
        {
            try
            {
                char[] mySeparators = { ';' };
                string[] strArr = SerializedClass.Split(mySeparators);
                // If there are fewer than four parts, or the input is null, an exception is raised
                // and the catch turns it into a null result.
                return new CompanyInformation() { Name = strArr[0], Address = strArr[1], Phone = strArr[2], Email = strArr[3] };
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
