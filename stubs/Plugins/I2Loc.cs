// Stand-in for the I2 Localization store asset (not available here): the current language and a label's parameters.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguageCode = "en";
    }

    public class LocalizationParamsManager : MonoBehaviour
    {
        /// <summary>The parameter values by name.</summary>
        public Dictionary<string, string> values = new Dictionary<string, string>();
        public void SetParameterValue(string ParamName, string ParamValue, bool localize = true) { values[ParamName] = ParamValue; }
    }
}
