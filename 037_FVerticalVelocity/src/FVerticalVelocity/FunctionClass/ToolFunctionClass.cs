using System.Collections.Generic;

namespace FVerticalVelocity.FunctionClass
{
    /// <summary>
    /// Helpers of the vertical collector that work on the project's line names.
    /// </summary>
    public static class ToolFunctionClass
    {
        /// <summary>
        /// The next free line number: names are "prefix + spancer + number + ...". Returns the
        /// smallest number from 0 to 9999 no name uses, or 1 when no name carries a number.
        /// </summary>
        public static int GetNextEnableLineNum(string prefix, string spancer, List<string> names)
        {
            string head = string.IsNullOrEmpty(prefix) ? "" : prefix + spancer;
            List<int> nums = new List<int>();
            if (names != null)
            {
                foreach (string name in names)
                {
                    if (name == null)
                        continue;
                    string rest = head != "" && name.StartsWith(head) ? name.Substring(head.Length) : name;
                    int len = 0;
                    while (len < rest.Length && char.IsDigit(rest[len]))
                        len++;
                    int num;
                    if (len > 0 && int.TryParse(rest.Substring(0, len), out num))
                        nums.Add(num);
                }
            }
            if (nums.Count == 0)
                return 1;
            for (int i = 0; i < 10000; i++)
            {
                if (!nums.Contains(i))
                    return i;
            }
            return 1;
        }
    }
}
