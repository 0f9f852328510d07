using System;
using PistolGrip.ixlalio;

using Symbol.Barcode;




namespace PistolGrip {
    /// <summary>
    /// Delegate that gets called when job is selected.
    /// </summary>
    /// <param name="job">The selected job.</param>
    public delegate void JobSelectEventHandler(JobDTO job);

    /// <summary>
    /// A delegate that receives the key presses of the StackCoords text boxes.
    /// </summary>
    /// <param name="e">The character.</param>
    public delegate void StackCoordsEvent(object sender, System.Windows.Forms.KeyPressEventArgs e);

    /// <summary>
    /// A delegate that receives SearchResult events
    /// </summary>
    /// <param name="result">The search result object</param>
    public delegate void BarrelResultEventHandler(BarrelSearchResult result);

    /// <summary>
    /// A delegate that receives Barrel updated events
    /// </summary>
    /// <param name="barrel">The barrel object</param>
    public delegate void BarrelUpdatedEvent(BarrelDTO barrel);


    /// <summary>
    /// A delegate that receives SearchResult events.
    /// </summary>
    /// <param name="result">The search result object</param>
    public delegate void GroupResultEventHandler(BarrelGroupSearchResult result);

    /// <summary>
    /// A delegate that receives group updated events
    /// </summary>
    /// <param name="dto">The group object</param>
    public delegate void GroupUpdatedHandler(BarrelGroupDTO dto);


    /// <summary>
    /// Allows a command pattern insertion into the asynchronous threads
    /// so that we can do things like select a job after retrieving the list
    /// from the sever.
    /// </summary>
    public interface UpdateListener {
        /// <summary>
        /// Receives status text to show while a background update runs.
        /// </summary>
        void onUpdateStatus(String msg);
    }

    interface BarcodeListener {
        /// <summary>
        /// Receives the data from one barcode read.
        /// </summary>
        void onBarcodeRead(ReaderData readerData);
    }

    public interface FaultHandler {
        /// <summary>
        /// Called with the details of an error reported by the service.
        /// </summary>
        void handleFault(Fault fault);
    }

    /// <summary>
    /// Selects how a scan is processed; members take 0 to 6 in declaration order, so reordering
    /// them changes their numeric values.
    /// </summary>
    enum ScanType {
        ASSET,
        MULTI_ASSET,
        SINGLE_ASSET,
        ASSIGN_MULTIPLE,
        VERIFY_GROUP,
        WORKSHEET,
        FIXED_LOCATION
    }
}
