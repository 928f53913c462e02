/*
 * Each Dissect call takes the shared record-dissector context and returns an IMbusRecordState.
 */
namespace Dradatia.MBusParser.Engine
{
    internal interface IMbusRecordState
    {
        IMbusRecordState Dissect(MbusApplicationLayerDissector.MbusRecordDissectorContext myContext);
    }
}
