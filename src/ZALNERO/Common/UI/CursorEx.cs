using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
    public static class CursorEx
    {
        [DllImport("User32.dll")]
        private static extern IntPtr LoadCursorFromFile(String str);

        public static Cursor Convert(Byte[] resource)
        {
            // LoadCursorFromFile only takes a path, so the bytes go to a temp file first. The
            // handle stays valid after the file is deleted, which happens even when loading fails.
            String tempFile = Path.GetTempFileName();

            try
            {
                File.WriteAllBytes(tempFile, resource); // Retrieve a byte array for the cursor resource
                Cursor cursor = new Cursor(LoadCursorFromFile(tempFile)); //call the api
                return cursor; //returns a standard Cursor object
            }
            finally
            {
                File.Delete(tempFile);
            }
        }

        public static Cursor Load(String filename)
        {
            IntPtr hcursor = LoadCursorFromFile(filename); //call the api

            // A zero handle means the file was missing or was not a cursor, so this throws instead
            // of building a Cursor on it.
            if (!IntPtr.Zero.Equals(hcursor)) //if not null (size of IntPtr equals zero), still param validation
                return new Cursor(hcursor); //returns a standard Cursor object

            throw new ApplicationException("Could not create cursor from file " + filename);
        }
    }
}
