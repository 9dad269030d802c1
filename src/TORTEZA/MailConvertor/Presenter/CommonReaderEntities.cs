namespace TORTEZA.MailConvertor.Presenter
{
    /// <summary>
    /// Parent Class For Reading Different Types of Mail Boxes
    /// </summary>
    class CommonReaderEntities
    {
    }
}
