/*
 * Generates the shapes for one result on a slide by choosing a builder that matches the result
 * type, and keeps the slide's list of result ids up to date. Generate decides from that list
 * whether the result is new (m_create) and passes the flag and a GenerationType to the builder.
 * Cleanup deletes this result's shapes and rewrites the list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa
{
    public class EzResult
    {
        private bool m_create;
        private EzParser m_parser;

        private Slide Slide { set; get; }
        private Result Result { set; get; }

        /// <summary>
        /// Passed unchanged to the chosen builder's Generate method.
        /// </summary>
        public enum GenerationType
        {
            NORMAL = 0,
            CLEAR,
            SIMULATE
        }

        public EzResult(Result result, Slide slide)
        {
            this.Result = result;
            this.Slide = slide;
            m_parser = new EzParser(this.Slide);
        }

        public void Cleanup()
        {
            List<Shape> shapesToDelete = new List<Shape>();

            List<int> ids = new List<int>();

            // The id list is rebuilt from the RESULT shapes that remain, each id listed once. Ids
            // that no longer have a shape on the slide are dropped.
            foreach (Shape shape in Slide.Shapes)
            {
                if (m_parser.GetType(shape.Tags) == ObjectType.RESULT)
                {
                    int shape_id = m_parser.GetID(shape.Tags);
                    if (shape_id == Result.Id)
                    {
                        shapesToDelete.Add(shape);
                    }
                    else
                    {
                        if (!(ids.IndexOf(shape_id) != -1))
                        {
                            ids.Add(shape_id);
                        }
                    }
                }
            }
            foreach (Shape shape in shapesToDelete)
            {
                shape.Delete();
            }
            m_parser.SetResultsId(ids);
        }

        public void Generate(GenerationType type)
        {
            List<int> ids = null;

            // Returns without touching the slide when there is no result or no result options.
            if (Result == null ||
                Result.ResultOptions == null)
            {
                return;
            }

            m_parser.GetResultsId(out ids);
            // The result counts as new when the slide has no id list or its id is not in the list.
            m_create = (ids == null || ids.IndexOf(Result.Id) == -1);

            // A result type not listed here draws nothing, but a new result's id is still added to
            // the list below.
            switch (Result.ResultOptions.ResultType)
            {
                case ResultType.RESULTTYPE_HISTOGRAM:
                    var histogram = new EzHistogram(Result, Slide, m_create);
                    histogram.Generate(type);
                    break;
                case ResultType.RESULTTYPE_PIE:
                    var sector = new EzSector(Result, Slide, m_create);
                    sector.Generate(type);
                    break;
                case ResultType.RESULTTYPE_ASSEMBLY:
                    var assembly = new EzAssembly(Result, Slide, m_create);
                    assembly.Generate(type);
                    break;
                case ResultType.RESULTTYPE_RANK:
                    var rank = new EzRank(Result, Slide, m_create);
                    rank.Generate(type);
                    break;
                case ResultType.RESULTTYPE_PODIUM:
                    var podium = new EzPodium(Result, Slide, m_create);
                    podium.Generate(type);
                    break;
            }
            if (m_create)	
            {
                ids.Add(Result.Id);
            }
            m_parser.SetResultsId(ids);
        }
    }
}
