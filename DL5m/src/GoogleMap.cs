/*
 * Downloads one static road map image that is centred on a given position and has a red marker
 * there, then saves it as a JPEG, overwriting any earlier file. All members are static, so callers
 * need no instance, and Dispose does nothing. The save location comes from two public static
 * fields, which callers may change before the call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace DL5m
{
    /// <summary>
    /// GoogleMap Static Api１個download  
    /// </summary>
    public class GoogleMap : IDisposable
    { 

        #region Memory Variable
       

        /// <summary>
        /// image保存するpath
        /// </summary>
        public static string strPath = @"\My Documents\My Pictures\";
        /// <summary>
        /// image保存するfilename
        /// </summary>
        public static string strFileName = "GoogleMap.jpg";

        public static bool isRoadMap = false;
        #endregion

        #region Method

        /// <summary>
        /// Google Map Static APIでIMAGE１つをGETする
        /// </summary>
        /// <param name="strLatLong">位置</param>
        /// <returns>実行結果</returns>
        /// <history>
        /// Release 2009.11.10 
        /// Release 2009.12.9 param Confirm
        /// </history>
        public static bool GetStaticGoogleMap(String strLatLong)
        {
            bool bResult = false;
            String strUrl = string.Empty;

            try
            {
                // The position string is used twice in the query, as the centre and as the marker,
                // so the marker always sits in the middle of a fixed 400x600 image at zoom 16.
                strUrl = string.Format("http://maps.google.com/maps/api/staticmap" +
                    "?center={0}&zoom=16&size=400x600" + 
                    "&maptype=roadmap" +
                    "&markers=color:red%7C{0}&sensor=false", strLatLong);

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(strUrl);
                //WiMax (request needs to wait for 20 seconds otherwise)
                request.Timeout = 20000;
                // ReadWriteTimeout limits the time spent reading the image body, separately from
                // the 20-second request timeout above.
                request.ReadWriteTimeout = 20000;
                //pacakge set
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        //doawnload
                        using (Bitmap pResult = new Bitmap(stream))
                        {
                            // The image is re-encoded as JPEG whatever format arrived, and strPath
                            // must end with a backslash for the joined string to form a valid
                            // path.
                            pResult.Save(strPath + strFileName,System.Drawing.Imaging.ImageFormat.Jpeg);
                            bResult = true;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // Only a connection failure is rethrown; timeouts and other web errors fall
                // through, so the method returns false.
                switch (ex.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        throw ex;                     
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }
        #endregion

        #region 生存期間管理

        #region IDisposableメンバ

        public void Dispose()
        {
        }

        #endregion


        #endregion


    }
}
