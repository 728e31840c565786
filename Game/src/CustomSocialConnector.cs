/*
 * Declares a SocialConnector subclass that adds no members of its own.
 */
using UnityEngine;

public class CustomSocialConnector : SocialConnector {
}
