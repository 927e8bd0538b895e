/*
 * Looks up, for a Teigha entity type, the DXF type name and the object class name held together in
 * one static table, and lists every name of either kind. Lookups match the exact runtime type
 * only, so a type absent from the table yields an empty string, and so does a subclass of a listed
 * type. The table is built once and is only read afterwards, so adding an entry is enough for both
 * lookups and both listings to include it.
 */
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace RENNEREN.Adapter.Lanvinex.Models
{
    /// <summary>
    /// Maps DWG entity types to their DXF and Object names.
    /// </summary>
    internal static class EntityNames
    {
        /// <summary>
        /// Keyed by exact Type, and each value pairs the DXF name with the object class name.
        /// Several keys share a DXF name: every dimension kind except ArcDimension maps to
        /// DIMENSION, and both Polyline2d and Polyline3d map to POLYLINE. A DXF name therefore
        /// cannot be mapped back to one type, but each entry's object class name is distinct.
        /// DimAssoc carries an empty DXF name.
        /// </summary>
        private static readonly Dictionary<Type, (string Dxf, string ObjectClassName)> _nameMap
            = new Dictionary<Type, (string Dxf, string ObjectClassName)>
            {
                { typeof(DimAssoc),             ("",               "AcDbObject")                    },
                { typeof(DBText),               ("TEXT",           "AcDbText")                      },
                { typeof(Arc),                  ("ARC",            "AcDbArc")                       },
                { typeof(BlockReference),       ("INSERT",         "AcDbBlockReference")            },
                { typeof(RasterImage),          ("IMAGE",          "AcDbRasterImage")               },
                { typeof(DgnReference),         ("DGNREFERENCE",   "AcDbDgnReference")              },
                { typeof(DwfReference),         ("DWFREFERENCE",   "AcDbDwfReference")              },
                { typeof(Solid),                ("SOLID",          "AcDbSolid")                     },
                { typeof(Region),               ("REGION",         "AcDbRegion")                    },
                { typeof(Line),                 ("LINE",           "AcDbLine")                      },
                { typeof(Spline),               ("SPLINE",         "AcDbSpline")                    },
                { typeof(PdfReference),         ("PDFREFERENCE",   "AcDbPdfReference")              },
                { typeof(Polyline),             ("LWPOLYLINE",     "AcDbPolyline")                  },
                { typeof(Polyline2d),           ("POLYLINE",       "AcDb2dPolyline")                },
                { typeof(AttributeDefinition),  ("ATTDEF",         "AcDbAttributeDefinition")       },
                { typeof(MLeader),              ("MULTILEADER",    "AcDbMLeader")                   },
                { typeof(Leader),               ("LEADER",         "AcDbLeader")                    },
                { typeof(OrdinateDimension),    ("DIMENSION",      "AcDbOrdinateDimension")         },
                { typeof(RadialDimension),      ("DIMENSION",      "AcDbRadialDimension")           },
                { typeof(DiametricDimension),   ("DIMENSION",      "AcDbDiametricDimension")        },
                { typeof(Circle),               ("CIRCLE",         "AcDbCircle")                    },
                { typeof(LineAngularDimension2),("DIMENSION",      "AcDb2LineAngularDimension")     },
                { typeof(ArcDimension),         ("ARC_DIMENSION",  "AcDbArcDimension")              },
                { typeof(RotatedDimension),     ("DIMENSION",      "AcDbRotatedDimension")          },
                { typeof(AlignedDimension),     ("DIMENSION",      "AcDbAlignedDimension")          },
                { typeof(Hatch),                ("HATCH",          "AcDbHatch")                     },
                { typeof(Wipeout),              ("WIPEOUT",        "AcDbWipeout")                   },
                { typeof(MText),                ("MTEXT",          "AcDbMText")                     },
                { typeof(Polyline3d),           ("POLYLINE",       "AcDb3dPolyline")                },
                { typeof(Ellipse),              ("ELLIPSE",        "AcDbEllipse")                   },
                { typeof(Mline),                ("MLINE",          "AcDbMline")                     },
                { typeof(Ray),                  ("RAY",            "AcDbRay")                       },
                { typeof(Xline),                ("XLINE",          "AcDbXline")                     },
                { typeof(DBPoint),              ("POINT",          "AcDbPoint")                     },
            };

        /// <summary>
        /// Get the DXF type name for the given DWG entity.
        /// </summary>
        public static string GetDxfName(Type type)
            => _nameMap.TryGetValue(type, out var entry) ? entry.Dxf : string.Empty;

        /// <summary>
        /// Get the Object class name for the given DWG entity.
        /// </summary>
        public static string GetObjectClassName(Type type)
            => _nameMap.TryGetValue(type, out var entry) ? entry.ObjectClassName : string.Empty;

        /// <summary>
        /// Get all DXF type names.
        /// </summary>
        public static IEnumerable<string> GetDxfNames()
        {
            // Builds a fresh list on each call, so callers may change the result without touching
            // the table. Duplicates are kept, so DIMENSION and POLYLINE appear several times and
            // the DimAssoc entry adds an empty string.
            var names = new List<string>();
            // Dictionary value order is not a documented guarantee, so callers should not rely on
            // the result following the initializer order.
            foreach (var entry in _nameMap.Values)
            {
                names.Add(entry.Dxf);
            }
            return names;
        }

        /// <summary>
        /// Get all Object class names.
        /// </summary>
        public static IEnumerable<string> GetObjectClassNames()
        {
            // Same copy as GetDxfNames but takes the second tuple item. Every entry here is a
            // distinct non-empty name, so the list has one item per table entry.
            var names = new List<string>();
            foreach (var entry in _nameMap.Values)
            {
                names.Add(entry.ObjectClassName);
            }
            return names;
        }
    }
}
