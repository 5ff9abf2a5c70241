/*
 * Exception thrown when PST data fails a format check; its message is fixed.
 */
using System;
namespace BellaVio
{
    public class BadPstFileFormatException : System.Exception
    {
        public BadPstFileFormatException() : base("PST 파일 형식이 잘못되었습니다.")
        {
        }
    }
}
