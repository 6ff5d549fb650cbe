/*
 * Builds or refreshes a two-column PowerPoint table that tallies a yes/no assembly vote for one
 * Result on one slide. Generate can first fill the result with random answers or clear them. It
 * then looks for shapes tagged with this result's id, reusing a tagged table and deleting the
 * other tagged shapes. The table is rebuilt when its row count no longer matches the vote type. It
 * is then filled with yes, no and optional abstention counts and a passed/failed verdict from the
 * question's resolution rule.
 */
using System;
using System.Runtime.Remoting;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace TelnoRa
{
    class EzAssembly
    {
        /// <summary>
        /// Built on the slide given to the constructor and used to read each shape's type, id and
        /// result subtype tags.
        /// </summary>
        EzParser m_parser;

        private Slide Slide { get; set; }
        private Result Result { get; set; }
        /// <summary>
        /// When true, Generate adds a new table even if a matching one was found on the slide.
        /// </summary>
        private Boolean Create { get; set; }
        private Boolean WasCreated { get; set; }

        public EzAssembly( Result result, Slide slide, Boolean create )
        {
            Result = result;
            Slide = slide;
            Create = create;
            WasCreated = false;
            m_parser = new EzParser( Slide );
        }

        /// <summary>
        /// The type only decides what happens to the answers first; the table is then drawn the
        /// same way for every type, including ones that are neither SIMULATE nor CLEAR.
        /// </summary>
        public void Generate( EzResult.GenerationType type )
        {
            // --------------------------------------------------
            // - Generate answers
            // --------------------------------------------------
            if ( type == EzResult.GenerationType.SIMULATE )
            {
                Result.GenerateRandomAnswers();
            }
            else if ( type == EzResult.GenerationType.CLEAR )
            {
                Result.ResetAnswers();
            }

            // --------------------------------------------------
            // - Build a table rather than a chart
            // --------------------------------------------------
            List<Question> qs = Result.RelatedQuestions();
            // With no related questions nothing is drawn; only the first question is used, and the
            // cast throws InvalidCastException if it is not a QuestionAssembly.
            if ( qs.Count > 0 )
            {
                QuestionAssembly q = (QuestionAssembly) qs[0];

                // 5 rows if abstention count
                // otherwise 4
                Int32 rowsCount = ( q.VoteType == QuestionAssembly.EVoteType.YESNOABSTENTION ) ? 4 : 3;

                // + 1 for result
                rowsCount++;

                // New chart ?
                Microsoft.Office.Interop.PowerPoint.Shape oStatTable = null;

                // Position
                float l = 50;
                float t = 50;

                // Size
                float w = .75f * Slide.Application.ActivePresentation.PageSetup.SlideWidth;
                // Default placement is 50 points from the top left at three quarters of the slide
                // size, for example 540 by 405 on a 720 by 540 slide.
                float h = .75f * Slide.Application.ActivePresentation.PageSetup.SlideHeight;

                // If shapes already there, delete them
                List<Microsoft.Office.Interop.PowerPoint.Shape> oShapesToDelete = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                // Only shapes tagged as a RESULT with this result's id are touched; if several
                // tables match, only the last one enumerated is used.
                foreach ( Microsoft.Office.Interop.PowerPoint.Shape s in Slide.Shapes )
                {
                    if ( m_parser.GetType( s.Tags ) == ObjectType.RESULT && m_parser.GetID( s.Tags ) == Result.Id )
                    {
                        if ( m_parser.GetResultType( s.Tags ) == ResultObjectType.TABLE )
                        {
                            oStatTable = s;
                        }
                        else
                        {
                            oShapesToDelete.Add( s );
                        }
                    }
                }
                // Deletion happens in a second pass because removing shapes inside the first loop
                // would change the Shapes collection while it is being enumerated.
                foreach ( Microsoft.Office.Interop.PowerPoint.Shape s in oShapesToDelete )
                {
                    s.Delete();
                }

                // Center of the slide
                if ( m_parser.HasQuestions() || m_parser.HasResults() )
                {
                    // The table then takes half the slide size with its top left 50 points up and
                    // left of the center, for example left 310, top 220, 360 by 270 on a 720 by
                    // 540 slide.
                    l = Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2 - 50;
                    t = Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2 - 50;
                    w = Slide.Application.ActivePresentation.PageSetup.SlideWidth / 2;
                    h = Slide.Application.ActivePresentation.PageSetup.SlideHeight / 2;
                }

                // Switching between yes/no and yes/no/abstention changes the needed rows (4 or 5),
                // so a stale table is removed instead of being refilled.
                if ( oStatTable != null && oStatTable.Table.Rows.Count != rowsCount )
                {
                    // Configuration changed
                    oStatTable.Delete();
                    oStatTable = null;
                    // Will be created from scratch
                }

                if ( oStatTable == null || Create )
                {
                    // New
                    oStatTable = Slide.Shapes.AddTable( rowsCount, 2, l, t, w, h );

                    // Add tags
                    PowerPointHelpers.SetValueForTag( oStatTable, "EZ_TYPE", "RESULT" );
                    PowerPointHelpers.SetValueForTag( oStatTable, "EZ_SUBTYPE", "TABLE" );
                    // These tags are what the shape loop above matches on the next call, which
                    // lets this table be found and reused.
                    PowerPointHelpers.SetValueForTag( oStatTable, "EZ_ID", Result.Id.ToString() );

                    // Animation
                    oStatTable.AnimationSettings.AdvanceMode = PpAdvanceMode.ppAdvanceOnTime;
                    // Advancing on time with a zero delay makes the table appear immediately
                    // without waiting for a click.
                    oStatTable.AnimationSettings.AdvanceTime = 0.0f;
                    oStatTable.AnimationSettings.EntryEffect = PpEntryEffect.ppEffectAppear;
                }

                if ( oStatTable != null )
                {
	                // --------------------------------------------------
    	            // Fill data
        	        // --------------------------------------------------
                    Int32 row = 1;

                    // Results
                    Int32 yesCount = Result.AnswersCountForChoice( q, 1 );
                    // Choice 1 is counted as yes, 2 as no and 3 as abstention, the last only for
                    // YESNOABSTENTION votes.
                    Int32 noCount = Result.AnswersCountForChoice( q, 2 );
                    Int32 abstentionCount = q.VoteType == QuestionAssembly.EVoteType.YESNOABSTENTION ? Result.AnswersCountForChoice( q, 3 ) : 0;
                    Int32 total = yesCount + noCount + abstentionCount;

                    // Headers
                    oStatTable.Table.Cell( row, 1 ).Shape.TextFrame.TextRange.Text = Locale.GetString( "QuestionAssembly_Choices" );
                    oStatTable.Table.Cell( row, 2 ).Shape.TextFrame.TextRange.Text = Locale.GetString( "QuestionAssembly_Counts" );
                    row++;

                    // Yes
                    oStatTable.Table.Cell( row, 1 ).Shape.TextFrame.TextRange.Text = Locale.GetString( "QuestionAssembly_YesCount" );
                    oStatTable.Table.Cell( row, 2 ).Shape.TextFrame.TextRange.Text = yesCount.ToString();
                    row++;

                    // No
                    oStatTable.Table.Cell( row, 1 ).Shape.TextFrame.TextRange.Text = Locale.GetString( "QuestionAssembly_NoCount" );
                    oStatTable.Table.Cell( row, 2 ).Shape.TextFrame.TextRange.Text = noCount.ToString();
                    row++;

                    // Abstention if any
                    if ( q.VoteType == QuestionAssembly.EVoteType.YESNOABSTENTION )
                    {
                        oStatTable.Table.Cell( row, 1 ).Shape.TextFrame.TextRange.Text = Locale.GetString( "QuestionAssembly_AbstentionCount" );
                        oStatTable.Table.Cell( row, 2 ).Shape.TextFrame.TextRange.Text = abstentionCount.ToString();
                        row++;
                    }

                    // Result
                    Boolean passed;
                    switch ( q.ResolutionType )
                    {
                        case QuestionAssembly.EResolutionType.MAJORITY_HALF:
                            // Integer division makes this a strict majority: total 10 needs 6 yes
                            // and total 9 needs 5.
                            passed = yesCount >= ( total / 2 + 1 );
                            break;
                        case QuestionAssembly.EResolutionType.MAJORITY_TWOTHIRDS:
                            // The two-thirds share is rounded up, with at least 1 required. For
                            // example, total 10 needs 7 and total 9 needs 6.
                            passed = yesCount >= Math.Max( 1, ( total * 2 + 2 ) / 3 );
                            break;
                        case QuestionAssembly.EResolutionType.MAJORITY_UNANIMITY:
                            // With a total of 0 unanimity counts as passed, but the verdict text
                            // below is then left blank.
                            passed = yesCount == total;
                            break;
                        default:
                            passed = false;
                            break;
                    }

                    oStatTable.Table.Cell( row, 1 ).Shape.TextFrame.TextRange.Text = Locale.GetString( "QuestionAssembly_Resolution" );
                    // Rows are 1-based and the row counter now points at the last row, which
                    // equals rowsCount.
                    oStatTable.Table.Cell( row, 2 ).Shape.TextFrame.TextRange.Text = total == 0 ? "" : passed ? Locale.GetString( "QuestionAssembly_ResolutionPassed" ) : Locale.GetString( "QuestionAssembly_ResolutionFailed" );
                    // The color is an Office RGB value with red in the low byte, so 0xFF00 is
                    // green for passed and 0xFF is red otherwise; it is applied even when the text
                    // is blank.
                    oStatTable.Table.Cell( row, 2 ).Shape.TextFrame.TextRange.Font.Color.RGB = passed ? 0xFF00 : 0xFF;
                }
            }
        }
    }
}
