/*
 * Settable record for one patched asset: its name, its assets file, RawDatFile payload,
 * Unity3DBundle and two path-id fields.
 */
namespace DaldaDor
{
    public class AssetReplaceInfo
    {
        public string AssetName { get; set; }
        public string ResourcesFile { get; set; }
        public string RawDatFile { get; set; }
        public string Unity3DBundle { get; set; }
        public bool isReqPathID { get; set; }
        public int pathIdLineNum { get; set; }
    }
}
