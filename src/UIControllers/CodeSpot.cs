namespace Nester.UIControllers
{
    using System;

    /// <summary>
    /// A range of a file's original text: Pos is the offset of its first character.
    /// </summary>
    [Serializable]
    public class CodeLoc
    {
        public CodeLoc(int pos, int length)
        {
            Pos = pos;
            Length = length;
        }

        public int Pos { get; private set; }

        public int Length { get; private set; }

        public bool Contains(int offset)
        {
            return offset >= Pos && offset < Pos + Length;
        }
    }

    /// <summary>
    /// Something to show at a place of a file: a mutation spot, a compiler error, or the file itself.
    /// </summary>
    [Serializable]
    public abstract class CodeSpot
    {
        /// <summary>
        /// The colours of the source view, in the order of MainWindow's colours; None is not painted.
        /// </summary>
        public enum CodeColor
        {
            AllKilled,
            SomeSurvived,
            NeverHit,
            None
        }

        public abstract CodeColor Color { get; }

        public abstract CodeLoc Location { get; }
    }

    /// <summary>
    /// Marks a file in the tree; it has no place in the text and no colour.
    /// </summary>
    [Serializable]
    public class FilePathCodeSpot : CodeSpot
    {
        public FilePathCodeSpot(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; private set; }

        public override CodeColor Color
        {
            get { return CodeColor.None; }
        }

        public override CodeLoc Location
        {
            get { return new CodeLoc(0, 0); }
        }
    }

    /// <summary>
    /// A compiler error at its place in the instrumented copy of a file.
    /// </summary>
    [Serializable]
    public class CompileErrorSpot : CodeSpot
    {
        private readonly CodeLoc location;

        public CompileErrorSpot(CodeLoc location, int line, int column, string message)
        {
            this.location = location;
            Line = line;
            Column = column;
            Message = message;
        }

        public int Line { get; private set; }

        public int Column { get; private set; }

        public string Message { get; private set; }

        public override CodeColor Color
        {
            get { return CodeColor.SomeSurvived; }
        }

        public override CodeLoc Location
        {
            get { return location; }
        }

        public override string ToString()
        {
            return string.Format("({0},{1}): {2}", Line, Column, Message);
        }
    }
}
