namespace SELTEVIA.Async
{
}
