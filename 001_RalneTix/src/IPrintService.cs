/*
 * Declares a platform print call. It takes the unit flag, the user's input data, the selected
 * plastic name and six further values, all passed as strings.
 */
using RalneTix.Model;
using System.Threading.Tasks;

namespace RalneTix
{
    /// <summary>
    /// Method for printing a sheet
    /// </summary>
    public interface IPrintService
    {
		Task PrintUWPAsync(bool isMetric, UserinputData userdata, string selectedPlastic, string shotVolume, string shotLength, string fillingPressure,
                           string clampingForce, string coolingTime, string screwSpeed);
    }
}
