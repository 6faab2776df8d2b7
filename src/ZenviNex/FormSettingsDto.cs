/*
 * Holds a form's position and size as public integer fields.
 */
namespace ZenviNex
{
    public class FormSettingsDto
    {
        public int Left;

        public int Top;

        public int Width;

        public int Height;

        public FormSettingsDto()
        {
        }
    }
}
