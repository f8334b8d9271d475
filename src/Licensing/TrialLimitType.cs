/*
 * Names the two kinds of trial limit: a number of days or a number of runtime minutes.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Licensing {
                internal enum TrialLimitType
                {
                    Trial_Days,
                    Runtime_Minutes
                }
}
