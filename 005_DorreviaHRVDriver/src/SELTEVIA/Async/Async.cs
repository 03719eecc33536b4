using System;

namespace SELTEVIA.Async
{
    // The Action delegates that .Net 2.0 lacked come from System.
}
