/*
 * Holds the state of a press while editing: whether one is in progress, its kind, a press
 * coordinate and an index.
 */
namespace SurveyLib
{
    public partial class EditArgs
    {
        public bool IsPressing;
        public PressingType PressType;
        public Collector.PointXY PrePressCoord;
        public int index;

        public EditArgs()
        {
            InitializeRuntime();
            PressType = PressingType.none;
            // The index starts at -1, which lies outside any array position.
            index = -1;
            pWjBLJ7enr39YGMHVD8(this);
        }


        #region ({*******})

#pragma warning disable CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal static void InitializeRuntime() {cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.SOBcEbQz0AlJ9();}
    #pragma warning restore CS0436 // 类型将与继承自同一程序集中的类型的导入类型冲突
    #endregion
    }
}
