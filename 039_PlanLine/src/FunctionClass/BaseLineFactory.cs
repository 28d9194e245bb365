/*
 * Turns the menu choice held in a DrawLineOperation into a new, empty base line object of the
 * matching type, which the caller then fills and draws.
 */
namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 系统可能有的几种设施对象的创建
    /// </summary>
    public class BaseLineFactory
    {
        /// <summary>
        /// 根据用户点击的菜单类型，确定创建的对象类型
        /// </summary>
        /// <param name="LineOperation"></param>
        /// <returns></returns>
        public SurveyLib.BaseLine CreateBaseLine(DrawLineOperation LineOperation)
        {
            SurveyLib.BaseLine line;
            switch (LineOperation)
            {
                case DrawLineOperation.DoNull:
                    line = null; break ;
                case DrawLineOperation.DoPlanLine:
                    line = new SurveyLib.CommonBaseLine(); break;
                case DrawLineOperation.DoChannelLine:
                    // Channel, parallel and vertical operations all produce a ParrCrossBaseLine.
                    line = new ParrCrossBaseLine (); break ;
                case DrawLineOperation.DoAreaLine :
                    line = new AreaBaseLine() ;
                    break ;
                case DrawLineOperation.DoParallelLine:
                    line = new ParrCrossBaseLine(); break;
                case DrawLineOperation.DoVerticlalLine:
                    line = new ParrCrossBaseLine(); break;
                case DrawLineOperation.DoSectorLine:
                    line = new SectorBaseLine(); break;
                case DrawLineOperation.DoSemiLine:
                    line = new SemiParBaseLine(); break;
                    
                // DoNull and any value not listed here yield null, so callers must check the
                // result before using it.
                default:
                    line = null; break;
            }
            return line;
        }
    }
}
