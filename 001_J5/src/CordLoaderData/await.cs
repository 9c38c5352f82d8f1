/*
 * Declares an empty internal class; the @ prefix lets the keyword-like name serve as an
 * identifier.
 */
using System;


namespace CordLoaderData
{
    class @await
    {
    }
}
