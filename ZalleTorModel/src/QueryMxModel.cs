/*
 * Wraps a list of detail items in mxzb. Each Mxitem is one flat line with an int number, text
 * fields and double amounts.
 */
using System.Collections.Generic;

namespace ZalleTorModel
{
    public class QueryMxModel
    {
        public List<Mxitem> mxzb { get; set; }

        public class Mxitem
        {
            public int xh { get; set; }
            public string dw { get; set; }
            public string spmc { get; set; }
            /// <summary>
            /// Starts at -0.01 rather than zero, so a check for 0 will not treat an unset item as
            /// empty.
            /// </summary>
            public double sl { get; set; } = -0.01;
            public string spdj { get; set; } = "0.00";
            /// <summary>
            /// These are double, not decimal, so sums of them can pick up binary rounding error.
            /// </summary>
            public double se { get; set; }
            public double je { get; set; }
            public string ggxh { get; set; }
            public string spsl { get; set; } = "0";
            public string spbm { get; set; }
            public string hsbz { get; set; }
            public string yhzcbs { get; set; }
            public string zzstsgl { get; set; }
            public string sqdh { get; set; }
            public string lslbs { get; set; }
        }
    }
}
