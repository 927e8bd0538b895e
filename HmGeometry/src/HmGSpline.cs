using System.Collections.Generic;
using System.Linq;

namespace HmGeometry
{
}
