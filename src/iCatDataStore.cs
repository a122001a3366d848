/*
 * Groups a device's name, serial number and device ID as three public strings; the constructor
 * sets all three together, and they can be changed freely afterwards.
 */
namespace PrineVan
{
    public struct iCatDataStore
    {
        #region "Variables"
        public string Name;
        public string SerialNumber;
        public string DeviceID;
        #endregion
        #region "Constructor"
        public iCatDataStore(string sName, string sSerialNumber, string sDeviceID)
        {
            Name = sName;
            SerialNumber = sSerialNumber;
            DeviceID = sDeviceID;
        }
        #endregion
    }
}
