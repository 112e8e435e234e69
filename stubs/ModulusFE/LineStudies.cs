/*
 * Stand-in for ModulusFE.StockChartX, written for this project: the line studies (drawings) a user
 * adds to the chart, kept with their settings.
 */
using System;
using System.Windows.Media;

namespace ModulusFE.Interfaces
{
    /// <summary>A study with an inner area that can be filled.</summary>
    public interface IShapeAble
    {
        Brush Fill { get; set; }
    }

    /// <summary>A study that tells when the mouse enters or leaves it.</summary>
    public interface IMouseAble
    {
        event EventHandler MouseEnter;
        event EventHandler MouseLeave;
    }

    /// <summary>Gives the text a study's value presenter shows for a chart value.</summary>
    public interface ILineStudyValueGetter
    {
        string GetValue(double value);
    }
}

namespace ModulusFE.LineStudies
{
    using ModulusFE.Interfaces;

    public enum LinePattern
    {
        Solid,
        Special
    }

    public class LineStudy
    {
        public enum StudyTypeEnum
        {
            GannFan,
            HorizontalLine,
            StaticText
        }

        public enum ValuePresenterAlignmentType
        {
            Left,
            Right
        }

        internal LineStudy(StudyTypeEnum studyType, string key, Brush stroke, object[] parameters)
        {
            StudyType = studyType;
            Key = key;
            _stroke = stroke;
            _parameters = parameters;
        }

        private readonly Brush _stroke;
        private readonly object[] _parameters;

        internal StudyTypeEnum StudyType { get; private set; }
        public string Key { get; private set; }
        public bool Selected { get; set; }
        public LinePattern StrokeType { get; set; }
        public ValuePresenterAlignmentType ValuePresenterAlignment { get; set; }
        public ILineStudyValueGetter LineStudyValue { get; set; }
    }

    public class StaticText : LineStudy
    {
        internal StaticText(string key, Brush stroke, object[] parameters)
            : base(StudyTypeEnum.StaticText, key, stroke, parameters)
        {
        }

        public string Text { get; set; }
    }
}
