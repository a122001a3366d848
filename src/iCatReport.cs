/*
 * Holds the settings of one report: stylesheet file, name, report kind, output format, and a label
 * and selection mode for each of a source side and a comparison side.
 */
using System;
using System.Collections.Generic;

namespace PrineVan
{
    public struct iCatReport
    {
        #region Enumerators

        public enum iCatReportTypes
        {
            List = 0,
            Compare = 1
        }

        public enum iCatSaveTypes
        {
            html = 0,
            xml = 1
        }

        public enum iCatSelectionTypes
        {
            Single = 0,
            Multiple = 1
        }


        #endregion
        #region "Variables"
        public string StyleSheet;
        public string Name;
        public iCatReportTypes ReportType;
        public iCatSaveTypes SaveType;
        public string SourceLabel;
        public string CompareLabel;
        public iCatSelectionTypes SourceSelection;
        public iCatSelectionTypes CompareSelection;


        #endregion
        #region "Constructor"
        /// <summary>
        /// Starts as a List report saved as html, with single selection and empty labels on both
        /// sides; callers change the public fields afterwards.
        /// </summary>
        public iCatReport(string StyleSheetFile, String ReportName)
        {
            StyleSheet = StyleSheetFile;
            Name = ReportName;
            ReportType = iCatReportTypes.List;
            SourceLabel = "";
            CompareLabel = "";
            SaveType = iCatSaveTypes.html;
            SourceSelection = iCatSelectionTypes.Single;
            CompareSelection = iCatSelectionTypes.Single;
        }
        #endregion
    }
}
