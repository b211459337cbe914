// Stand-in for Stimulsoft.Report.Engine.StiEngineVersion (Stimulsoft Reports.Net, not served).
namespace Stimulsoft.Report.Engine
{
    public enum StiEngineVersion
    {
        EngineV1,
        EngineV2
    }
}
